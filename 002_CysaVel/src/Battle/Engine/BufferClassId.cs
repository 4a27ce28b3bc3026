/*
 * Ids 0 to 7 set by position, so inserting a member shifts every value after it.
 */
namespace Battle.Engine
{
    public enum BufferClassId
    {
        PROPERTY_INFLUENCE,
        MULTI_PROPERTY_INFLUENCE,
        HANDLE_BEHIT_BUFFER,
        HALO,
        DEAD_TRANS,
        COUNT_SKILL_HANDLER,
        CLEAR_BUFFER,
        HandleExportDamageBuffer
    }
}
