/*
 * Attachment points; implicit values run from 0 to 16 (BACKWEAPON), then the EXCURSION members
 * jump to 20–22 and NOBONE to 30, leaving gaps that no member fills.
 */
namespace Battle
{
    public enum HangPointType
    {
        UNKOWN,
        HEAD,
        LEFTHAND,
        RIGHTHAND,
        BODY,
        BOW,
        LEFTFEET,
        RIGHTFEET,
        HEADNUB,
        ROOT,
        CENTER,
        ARMS,
        RIDE,
        leftWeaponTra,
        rightWeaponTra,
        Cloth,
        BACKWEAPON,
        HEAD_EXCURSION = 20,
        BODY_EXCURSION = 21,
        FEET_EXCURSION = 22,
        NOBONE = 30
    }
}
