namespace ixrenix_comman_api
{
    /// <summary>
    /// The licence product handed to the migrate forms; they read nothing from it.
    /// </summary>
    public class Product
    {
    }
}
