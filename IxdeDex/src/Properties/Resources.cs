namespace IxdeDex.Properties
{
    /// <summary>
    /// The strings Constants.ToBooleanString reads.
    /// </summary>
    internal class Resources
    {
        internal static string True { get { return "True"; } }
        internal static string False { get { return "False"; } }
    }
}
