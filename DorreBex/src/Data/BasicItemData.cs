/*
 * Declares an empty internal class holding only a parameterless constructor.
 */
namespace DorreBex.Data
{
    class BasicItemData
    {
        public BasicItemData()
        {
        }
    }
}
