/*
 * Option enums for mesh baking: lightmap handling, log levels, output targets, texture packing,
 * validation depth, objects to combine and renderer types, plus a progress callback.
 * MB2_OutputOptions and MB_OutputOptions list overlapping choices in different orders, so their
 * integer values differ.
 */
namespace DigitalOpus.MB.Core
{
	public enum MB2_LightmapOptions
	{
		preserve_current_lightmapping,
		ignore_UV2,
		copy_UV2_unchanged,
		generate_new_UV2_layout
	}

	public enum MB2_LogLevel
	{
		none,
		error,
		warn,
		info,
		debug,
		trace
	}

	public enum MB2_OutputOptions
	{
		bakeIntoSceneObject,
		bakeMeshAssetsInPlace,
		bakeIntoPrefab
	}

	public enum MB2_PackingAlgorithmEnum
	{
		UnitysPackTextures,
		MeshBakerTexturePacker,
		MeshBakerTexturePacker_Fast
	}

	public enum MB2_ValidationLevel
	{
		none,
		quick,
		robust
	}

	public enum MB_ObjsToCombineTypes
	{
		prefabOnly,
		sceneObjOnly,
		dontCare
	}

	public enum MB_OutputOptions
	{
		bakeIntoPrefab,
		bakeMeshsInPlace,
		bakeTextureAtlasesOnly,
		bakeIntoSceneObject
	}

	public enum MB_RenderType
	{
		meshRenderer,
		skinnedMeshRenderer
	}

	public delegate void ProgressUpdateDelegate(string msg, float progress);
}
