using System.Windows;
using Xunit;

namespace JTool2019.Tests
{
    public class DecimalExtensionTests
    {
        [Fact]
        public void Modulo_TakesTheDivisorsSign()
        {
            // The result takes the divisor's sign, unlike %. For example, -7 % 3 is -1, but Modulo
            // gives 2.
            Assert.Equal(1m, 7m.Modulo(3m));
            Assert.Equal(-2m, 7m.Modulo(-3m));
            Assert.Equal(2m, (-7m).Modulo(3m));
            Assert.Equal(-1m, (-7m).Modulo(-3m));
            Assert.Equal(0m, (-9m).Modulo(3m));
        }
    }
}
