/*
 * Defines a single DoWork method for implementers, taking and returning nothing.
 */
namespace DorreBex {
    public interface IAsynchWorkInterface {
        void DoWork();
    }
}
