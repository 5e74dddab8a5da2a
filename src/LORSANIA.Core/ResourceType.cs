/*
 * Kinds of resource, each pinned to a fixed integer value.
 */
namespace LORSANIA.Core
{
    public enum ResourceType
    {
        File =0 ,
        Folder=1,
        Content=2,
        Module=3
    }
}
