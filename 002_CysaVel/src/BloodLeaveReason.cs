/// <summary>
/// Reasons sent in CSLeaveBloodBattle.leaveReason. 0 is the unset value (a plain leave), so the
/// town reborn reason takes 1.
/// </summary>
public enum BloodLeaveReason
{
    BLOOD_BATTLE_SEND_CS_TOWNREBORN = 1,
}
