/*
 * Uses the main view model as the data context and forwards the open, convert and clear buttons to
 * it, awaiting the two asynchronous calls.
 */
using TorvoTo.JallaFen.LogConverter.Models;
using System.Windows;

namespace TorvoTo.JallaFen.LogConverter
{
    /// <summary>
    /// The main window, shown on the <see cref="MainViewModel"/> that it creates.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly MainViewModel mainViewModel = new();

        public MainWindow()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the bindings resolve against this model.
            DataContext = mainViewModel;
        }

        private async void OpenLogFileClick(object sender, RoutedEventArgs e) => await mainViewModel.OpenLogFile();

        private async void ConvertLogFileClick(object sender, RoutedEventArgs e) => await mainViewModel.ConvertLogFile();

        private void ClearApplicationLogClick(object sender, RoutedEventArgs e) => mainViewModel.ClearApplicationLog();
    }
}
