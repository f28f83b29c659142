/*
 * Declares an empty class with no members or entry point.
 */
namespace QuaraNo.Cms.Portal.Nodes
{
    public class Program
    {
    }
}
