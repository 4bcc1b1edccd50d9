// Stand-in for the maker's vsoftware_comman_api library (not to be had here): the types the
// forms name, with only the members they use.
namespace vsoftware_comman_api
{
    /// <summary>The product description; the forms keep one but call nothing on it.</summary>
    public class Product { }
}
