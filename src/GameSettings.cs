/*
 * Holds fixed, read-only level bounds: maximum height 50 and width 20.
 */
using UnityEngine;

public static class GameSettings{
	private const float maxHeight = 50 ; 
	private const float levelWidth = 20; 

	public static float MaxHeight  { get { return maxHeight; }}
	public static float LevelWidth { get { return levelWidth; }}

}
