/*
 * Creates a new buff object of the subclass that matches a class id; InitData and LoadBuffer have
 * not yet set it up.
 */
namespace Battle.Engine
{
	public class BufferFactory
	{
		public static EngineBuff CreateBuffer(BufferClassId classID)
		{
			switch (classID)
			{
				case BufferClassId.PROPERTY_INFLUENCE:		return new PropertyInfluenceBuffer();
				case BufferClassId.MULTI_PROPERTY_INFLUENCE:	return new MultiPIBuffer();
				case BufferClassId.HANDLE_BEHIT_BUFFER:			return new HandleBehitBuffer();
				case BufferClassId.HALO:							return new HaloBuffer();
				case BufferClassId.DEAD_TRANS:						return new DeadTransBuffer();
				case BufferClassId.COUNT_SKILL_HANDLER:		return new SkillHandlerCountBuffer();
                case BufferClassId.CLEAR_BUFFER:                     return new ClearBuffer();
				case BufferClassId.HandleExportDamageBuffer:		return new HandleExportDamageBuffer();
				// Any id without a case gets a plain PropertyInfluenceBuffer rather than null.
				default:											return new PropertyInfluenceBuffer();
			}
		}
	}
}
