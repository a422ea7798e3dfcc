using System.Windows;

namespace DOCTOPDF
{
    public partial class App : Application
    {
    }
}
