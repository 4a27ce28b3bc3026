/// <summary>
/// Five values numbered 0 to 4, with None as the default zero value.
/// </summary>
public enum EKuafuTextOther
{
    None,
    Fu,
    Qiang,
    SaiQu,
    JueSai,
}
