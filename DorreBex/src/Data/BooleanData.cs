/*
 * Wraps a bool with a string form. Only the exact, case-sensitive strings True and False change
 * Value; any other text leaves it as it was.
 */
namespace DorreBex.Data
{
    public class BooleanData
    {
        public bool Value { get; set; }
        public string ValueString
        {
            get
            {
                return Value.ToString();
            }
            set
            {
                if (value == "True")
                {
                    Value = true;
                    return;
                }
                if (value == "False")
                {
                    Value = false;
                }
            }
        }
    }
}
