/*
 * Declares a callback type that takes one string argument named xml and returns nothing.
 */
namespace NetManager
{
    public delegate void RequestCallbackStringTable(string xml);
}
