/*
 * Shows the help window and uses the local registration XML to decide whether the reg label is
 * visible. One label opens the updates page in the browser and the other opens the Register
 * window; both close this window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;
using System.Diagnostics;

namespace DOCTOPDF
{
    /// <summary>
    /// Interaction logic for Help.xaml
    /// </summary>
    public partial class Help : Window
    {
        /// <summary>
        /// The same registration XML under the application base directory that MainWindow and
        /// Register read, and that they write.
        /// </summary>
        string fileact = AppDomain.CurrentDomain.BaseDirectory + @"Sys_auth/Authentication/sys_auth_wd.xml";
        public Help()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it sets the Visibility of the reg element
            // created there.
            ReadRegistration();
        }

        private void Label_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Process.Start("http://software-vendor.example/W2p_updates.html");
            this.Close();
        }

        private void Label_MouseLeftButtonDown2(object sender, MouseButtonEventArgs e)
        {
            Register register = new Register();
            register.Show();
            this.Close();
        }

        private void ReadRegistration()
        {
            DataSet ds_read = new DataSet();
            // A missing or unreadable file is ignored, which leaves the DataSet with no tables, so
            // every check below is skipped and reg keeps its visibility.
            try
            {
                ds_read.ReadXml(fileact);
            }
            catch { }

            if (ds_read.Tables.Count > 0 && ds_read.Tables[0].Rows.Count > 0)
            {
                if (ds_read.Tables[0].Rows[0]["Date"].ToString() != "")
                {

                    // A registration counts as current for one year after the stored Date. A Date
                    // stored thirteen months ago takes the else branch and shows reg; an empty
                    // ActivationCode inside the year changes nothing.
                    if (Convert.ToDateTime(ds_read.Tables[0].Rows[0]["Date"].ToString()).AddYears(1) >= DateTime.Now)
                    {
                        if (ds_read.Tables[0].Rows[0]["ActivationCode"].ToString() != "")
                        {
                            string actcode = ds_read.Tables[0].Rows[0]["ActivationCode"].ToString();
                            try
                            {
                                reg.Visibility = System.Windows.Visibility.Hidden;
                            }
                            catch { }

                        }
                    }
                    else
                    {
                        reg.Visibility = System.Windows.Visibility.Visible;
                    }


                }

            }
        }



    }
}
