using UnityEngine;

/// <summary>
/// Level data read by GamePlay. Levels 1..20 map to a layout through levelToLoad; the other tables
/// are indexed by layout - 1.
/// </summary>
public class TrollyManagement : MonoBehaviour {
	// Level 1..20 to a layout number, from 1.
	public int[] levelToLoad = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 };
	// [layout-1][0]: index into GamePlay.levelProps.
	public int[][] _parkingPosition = {
		new int[]{0}, new int[]{1}, new int[]{2}, new int[]{3}, new int[]{0},
		new int[]{1}, new int[]{2}, new int[]{3}, new int[]{0}, new int[]{1},
		new int[]{2}, new int[]{3}, new int[]{0}, new int[]{1}, new int[]{2},
		new int[]{3}, new int[]{0}, new int[]{1}, new int[]{2}, new int[]{3}
	};
	// [layout-1] = { start point index in _EnemyPosition, landing point index in _ParkingPosition }.
	public int[][] levelPath = {
		new int[]{0,0}, new int[]{1,1}, new int[]{2,2}, new int[]{3,3}, new int[]{0,1},
		new int[]{1,2}, new int[]{2,3}, new int[]{3,0}, new int[]{0,2}, new int[]{1,3},
		new int[]{2,0}, new int[]{3,1}, new int[]{0,3}, new int[]{1,0}, new int[]{2,1},
		new int[]{3,2}, new int[]{0,0}, new int[]{1,1}, new int[]{2,2}, new int[]{3,3}
	};
	// [car-1, layout-1] in seconds.
	public int[,] levelTimer = {
		{60, 60, 60, 60, 60, 70, 70, 70, 70, 70, 80, 80, 80, 80, 80, 90, 90, 90, 90, 90},
		{55, 55, 55, 55, 55, 65, 65, 65, 65, 65, 75, 75, 75, 75, 75, 85, 85, 85, 85, 85},
		{50, 50, 50, 50, 50, 60, 60, 60, 60, 60, 70, 70, 70, 70, 70, 80, 80, 80, 80, 80}
	};
	public int[,] extraTime = {
		{10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10},
		{10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10},
		{10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10}
	};
}
