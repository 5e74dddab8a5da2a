/*
 * Names three database engines, each pinned to a fixed integer value.
 */
namespace LORSANIA.Core
{
    public enum DatabaseType
    {
        MsSql2000 = 0,
        PostgreSQL = 1,
        MySQL = 2
    }
}
