using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;


namespace DOCTOPDF
{
    /// <summary>
    /// Interaction logic for notify.xaml
    /// </summary>
    public partial class notify : Window
    {
        public notify(string SS)
        {
            InitializeComponent();

            SS1=SS;
        }
        string SS1;
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(SS1);
            this.Close();
        }



    }
}
