/*
 * Wraps a double with a culture-dependent string form. Text that fails to convert is ignored and
 * Value keeps its old number, while null sets it to 0.
 */
using System;

namespace DorreBex.Data
{
    public class DoubleData
    {
        public double Value { get; set; }
        public string ValueString 
        {
            get
            {
                return Value.ToString();
            }
            set
            {
                try
                {
                    Value = Convert.ToDouble(value);
                }
                catch
                {

                }
            }
        }
    }
}
