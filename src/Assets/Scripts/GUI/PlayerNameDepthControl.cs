/*
 * A shared static registry of claimed depth values, so that each caller gets a depth that no other
 * caller holds until it is released.
 */
using UnityEngine;
using System.Collections.Generic;

public static class PlayerNameDepthControl
{
	static List<int> depthInfoList = new List<int>();
	
	public static int GetValidDepth( int oldDepth)
	{
		// The search steps upward to the first free value. For example, with 10 and 11 already
		// claimed, a request for 10 returns 12 and claims it.
		while( depthInfoList.Contains(oldDepth) )
		{
			oldDepth ++;
		}
		
		depthInfoList.Add( oldDepth);
		return oldDepth;
	}
	
	public static void RemoveDepth( int depth)
	{
		if( depthInfoList.Contains(depth) )
		{
			depthInfoList.Remove(depth);
		}
	}
}
