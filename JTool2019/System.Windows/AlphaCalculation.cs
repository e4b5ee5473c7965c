namespace System.Windows
{
    /// <summary>
    /// Which operand the result's alpha comes from; a scalar operand counts as opaque.
    /// </summary>
    public enum AlphaCalculation
    {
        FirstAlpha,
        SecondAlpha
    }
}
