/*
 * Pairs an integer with its display label and an optional extra object; ToString returns the
 * label.
 */
namespace DorreBex.Data
{
    public class BasicIntegerData
    {
        public int Value { get; set; }
        public string ValueString { get; set; }
        public object Extra { get; set; }

        public override string ToString()
        {
            return ValueString;
        }
    }
}
