namespace System.Windows
{
    /// <summary>
    /// Arithmetic extensions for <see cref="decimal"/>.
    /// </summary>
    public static class DecimalExtension
    {
        /// <summary>
        /// The floored modulo: the result takes the divisor's sign, unlike % which keeps the
        /// dividend's. A zero divisor throws <see cref="DivideByZeroException"/>.
        /// </summary>
        public static decimal Modulo(this decimal dividend, decimal divisor)
        {
            decimal remainder = dividend % divisor;
            return remainder != 0 && (remainder < 0) != (divisor < 0) ? remainder + divisor : remainder;
        }
    }
}
