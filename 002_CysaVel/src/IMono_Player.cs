/*
 * Looks up the Transform for a battle hang-point type on a character model. The bones are assigned
 * to the public fields, and the two Animation fields are exposed for other code to use.
 * GetBoneTrans returns whatever field the type maps to, so an unassigned bone gives null.
 */
using UnityEngine;

public class IMono_Player : MonoBehaviour {
	public Animation actionAnimation;
	public Animation flashAnimation;

	public Transform headTra;
	public Transform lefthandTra;
    public Transform leftWeaponTra;
	public Transform righthandTra;
    public Transform rightWeaponTra;
	public Transform bodyTra;
	public Transform bowTra;
	public Transform leftfeetTra;
	public Transform rightfeetTra;
	public Transform headnubTra;
	public Transform rootTra;
	public Transform centerTra;
	public Transform rideTra;
	public Transform clothTra;
    public Transform bkWeaponTra;

	public Transform GetBoneTrans(Battle.HangPointType boneType)
	{

		Transform trans=null;
		switch(boneType)
		{
		case Battle.HangPointType.RIDE:
			trans=rideTra;
			break;
		case Battle.HangPointType.HEAD:
			trans=headTra;
			break;
		case Battle.HangPointType.LEFTHAND:
			trans=lefthandTra;
			break;
		case Battle.HangPointType.RIGHTHAND:
			trans=righthandTra; 
			break;
		case Battle.HangPointType.BODY:
			trans=bodyTra;
			break;
		case Battle.HangPointType.BOW:
			trans=bowTra;
			break;
		case Battle.HangPointType.LEFTFEET:
			trans=leftfeetTra;
			break;
		case Battle.HangPointType.RIGHTFEET:
			trans=rightfeetTra;
			break;
		case Battle.HangPointType.HEADNUB:
			trans=headnubTra;
			break;
		case Battle.HangPointType.ROOT:
			trans=rootTra;
			break;
		case Battle.HangPointType.CENTER:
			trans=centerTra;
			break;
		
		case Battle.HangPointType.rightWeaponTra:
			trans=rightWeaponTra;
			break;
		
		case Battle.HangPointType.leftWeaponTra:
			trans=leftWeaponTra;
			break;
        // ARMS returns the first child of a weapon holder. The left holder is tried only when
        // rightWeaponTra is unassigned, so an assigned right holder with no children gives null
        // even if the left holder has a child.
        case Battle.HangPointType.ARMS:
            if (null != rightWeaponTra)
            {
                if (0 < rightWeaponTra.childCount)
				    trans=rightWeaponTra.GetChild(0);
            }
            else if (null != leftWeaponTra)
            {
                if (0 < leftWeaponTra.childCount)
                    trans=leftWeaponTra.GetChild(0);
            }
        	break;
        case Battle.HangPointType.BACKWEAPON:
            if (null != bkWeaponTra)
            {
                trans = bkWeaponTra;
            }
			break;
        // All three excursion types resolve to this object's own transform.
        case Battle.HangPointType.HEAD_EXCURSION:
        case Battle.HangPointType.BODY_EXCURSION:
        case Battle.HangPointType.FEET_EXCURSION:
            trans = transform;
            break;
        case Battle.HangPointType.NOBONE:
            trans=null;
            break;
		// Any type not listed gets the parent transform rather than null; that parent is itself
		// null on a root object.
		default:
			trans=transform.parent;
			break;
		}
		return trans;
	}
}
