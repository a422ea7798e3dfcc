/*
 * Registration window: checks an entered key against a Keys table in SQL Server. On a match it
 * writes the activation code and the key's creation date into the local registration XML, marks
 * the key used in the database and restarts the application. The other buttons close the window or
 * open the purchase page in the browser. Flagc records whether activation completed, so that the
 * invalid-key message appears otherwise.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;

using WPFMessageBox;
namespace DOCTOPDF
{
    /// <summary>
    /// Interaction logic for Register.xaml
    /// </summary>
    public partial class Register : Window
    {
        /// <summary>
        /// Holds "B" until activation succeeds, then "A". It is checked at the end of
        /// Button_Click_2.
        /// </summary>
        string Flagc = "B";
        /// <summary>
        /// One connection object serves both the select and the update, and is opened and closed
        /// around each.
        /// </summary>
        SqlConnection con = new SqlConnection("Data Source=db.example; Initial Catalog=<database>; User ID=<user>; Password='<password>';Connect Timeout=20000; pooling='true';Max Pool Size=1024; MultipleActiveResultSets=True");

        string fileact = AppDomain.CurrentDomain.BaseDirectory + @"Sys_auth/Authentication/sys_auth_wd.xml";
        DateTime Expdate = DateTime.Now.AddYears(1);
        public Register()
        {

            InitializeComponent();
            this.OwnedWindows.ToString();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

            Process.Start("https://software-vendor.example/purchase.html");
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {

            try
            {
                DataSet ds = new DataSet();
                con.Open();
                // The parameterized query returns only unused keys (Status 0) equal to the trimmed
                // text. The loop below repeats both checks for each row.
                SqlCommand cmd = new SqlCommand("Select * from Keys where Status=0 and Keys=@key", con);
                cmd.Parameters.AddWithValue("@key", textBox1.Text.Trim().ToString());
                SqlDataAdapter da1 = new SqlDataAdapter(cmd);
                da1.Fill(ds);
                con.Close();
                string xmlpath = fileact;
                // With no matching unused row, the support message shows and Flagc stays "B", so
                // the invalid-key message follows as well.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {

                        if (textBox1.Text.Trim().ToString() == ds.Tables[0].Rows[i]["Keys"].ToString() && ds.Tables[0].Rows[i]["Status"].ToString() == "0")
                        {
                            string actcode = ds.Tables[0].Rows[i]["Keys"].ToString();
                            XmlDocument xDoc = new XmlDocument();
                            xDoc.Load(xmlpath);
                            XmlNodeList nodeLst = xDoc.SelectNodes("Record/Code");
                            foreach (XmlElement node in nodeLst)
                            {
                                node.SelectSingleNode("ActivationCode").InnerText = actcode;
                                // Stores the key's Created_on value as day, abbreviated month and
                                // four-digit year. ReadRegistration counts its one-year window
                                // from this value, so the year runs from the key's creation, not
                                // from activation.
                                node.SelectSingleNode("Date").InnerText = Convert.ToDateTime(ds.Tables[0].Rows[i]["Created_on"]).ToString("dd-MMM-yyyy");
                                node.SelectSingleNode("IsUsed").InnerText = "1";
                            }
                            // The XML is saved before the database update. If the update fails,
                            // the local file is already activated while the key still has Status
                            // 0.
                            xDoc.Save(xmlpath);
                            con.Open();

                            SqlCommand cmd1 = new SqlCommand("Update Keys set Status=1 where Keys=@key ", con);
                            cmd1.Parameters.AddWithValue("@key", actcode);
                            cmd1.ExecuteNonQuery();
                            Flagc = "A";
                            
                            con.Close();

                            WPFMessageBox.MessageBox.ShowInformation("Thankyou for registering Our Product, Enjoy the full functionality now", "", false, MessageBoxOptions.None);

                            // Restart launches a new instance and Shutdown ends this one, so
                            // MainWindow rereads the updated registration file.
                            System.Windows.Forms.Application.Restart();
                            System.Windows.Application.Current.Shutdown();


                        }


                    }
                }
                else
                {
                    WPFMessageBox.MessageBox.ShowError("Please contact our Support Team, Your system doesn't allow us to do so", "", false, MessageBoxOptions.None);

                }

            }
            catch (Exception ex)
            {

                // Any exception, such as a connection failure or a Code element missing one of the
                // three children, shows the support message. Flagc is still "B", so the
                // invalid-key message follows too.
                WPFMessageBox.MessageBox.ShowError("Please contact our Support Team, Your system doesn't allow us to do so", "", false, MessageBoxOptions.None);
                
                
                
            }
            // This runs after every path, so a failed lookup or an error shows two messages in a
            // row.
            if (Flagc != "A")
            {
                WPFMessageBox.MessageBox.ShowError("This is a invalid Key, Please try again or contact our support team !!!", "", false, MessageBoxOptions.None);
            }
        }


    }
}
