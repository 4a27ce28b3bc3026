namespace CysaVel
{
    /// <summary>
    /// Kinds of resource in the asset_bundle_not_contain table (its res_type_id).
    /// </summary>
    public enum EResType
    {
        scene = 1,
    }
}
