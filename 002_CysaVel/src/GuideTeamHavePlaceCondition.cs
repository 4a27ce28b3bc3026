/*
 * Passes when one of team positions 0 to 3 is both empty in FubenTeam and unlocked for the player.
 */
using System.Collections;
using System.Collections.Generic;
using CysaVel;

public class GuideTeamHavePlaceCondition : GuideExeCondition {

    public GuideTeamHavePlaceCondition()
    {}
	public override bool CheckCondition ()
	{
	    bool haveTeamPlace = false;
	    
		ArrayList rang = new ArrayList();
		rang.Add(0);
		rang.Add(1);
		rang.Add(2);
		rang.Add(3);
	    
	    Dictionary<int, int> FubenTeam = UserManager.Instance.CurPlayer.Team.FubenTeam;
	    // A team with four or more entries fails without checking any position. Otherwise the
	    // first empty, unlocked position returns true.
	    if(FubenTeam.Count<4)
	    {
		    foreach(int key in rang)
		    {
		    	if(!FubenTeam.ContainsKey(key) && UserManager.Instance.IsTeamPosIsUnLock(key))
		    	{
		    		return true;
		    	}
		    }
	    }

	    return haveTeamPlace;
	}
}
