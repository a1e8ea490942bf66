using System.Windows;

namespace SharedLib.SharedViews
{
    /// <summary>
    /// Fenster für den Benchmark-Bericht (Schaltfläche Benchmark im Validierungs-Tab). Das Programm erhebt keine
    /// Benchmark-Daten, das Fenster ist leer.
    /// </summary>
    public partial class BenchmarkReportWindow : Window
    {
        public BenchmarkReportWindow()
        {
            InitializeComponent();
        }
    }
}
