using System.Windows;

namespace JToolTest
{
    /// <summary>
    /// MathTest.xaml 的交互逻辑
    /// </summary>
    public partial class MathTest : Window
    {
        public MathTest()
        {
            InitializeComponent();
        }

        private void Modulo_Click(object sender, RoutedEventArgs e)
        {
            // Both boxes must parse as decimal and the divisor must not be zero; otherwise nothing is computed.
            if (decimal.TryParse(dividend.Text, out decimal d1) && decimal.TryParse(divisor.Text, out decimal d2) && d2 != 0)
            {
                // Each row prints the built-in % beside Modulo for the four sign combinations; for
                // example 7 % -3 gives 1 because % keeps the dividend's sign.
                result.Text = $"{d1} % {d2} = {d1 % d2}, {d1} mod {d2} = {d1.Modulo(d2)}\n" +
                        $"{d1} % {-d2} = {d1 % -d2}, {d1} mod {-d2} = {d1.Modulo(-d2)}\n";
                result.Text += $"{-d1} % {d2} = {-d1 % d2}, {-d1} mod {d2} = {(-d1).Modulo(d2)}\n" +
                        $"{-d1} % {-d2} = {-d1 % -d2}, {-d1} mod {-d2} = {(-d1).Modulo(-d2)}";
            }
            else
            {
                result.Text = "Input Error!";
            }
        }
    }
}
