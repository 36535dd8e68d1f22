// Stand-in for MahApps.Metro: only the members that this project calls, on plain WPF.
[assembly: System.Windows.Markup.XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls;

/// <summary>
/// Stand-in for the Metro styled window: a plain WPF window.
/// </summary>
public class MetroWindow : System.Windows.Window
{
}
