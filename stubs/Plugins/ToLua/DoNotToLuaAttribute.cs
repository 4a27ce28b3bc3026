// Stand-in for ToLua's marker that keeps a member out of the generated Lua bindings.
using System;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event)]
public sealed class DoNotToLuaAttribute : Attribute
{
}
