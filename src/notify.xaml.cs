/*
 * Window that keeps the path it was given and, when its button is clicked, opens that path with
 * the associated program and then closes.
 */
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
        public notify(string fileName)
        {
            InitializeComponent();

            pdfFileName=fileName;
        }
        string pdfFileName;
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(pdfFileName);
            this.Close();
        }



    }
}
