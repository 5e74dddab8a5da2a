/*
 * Workflow states from draft to locked, with fixed integer values.
 */
namespace LORSANIA.Core
{
    public enum WorkflowStatus
    {
        Draft = 0,
        Review = 1,
        Approved = 2,
        Archived= 3,
        Locked=4
    }
}
