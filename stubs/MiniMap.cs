// Replacement for the asset-store mini map (bl_MiniMap, bl_MiniMapItem), not the package: an item
// holds the mark its object shows on the mini map, and HideItem hides it.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour { }

public class bl_MiniMapItem : MonoBehaviour
{
	/// <summary>The mark on the mini map.</summary>
	public GameObject icon;

	public void HideItem()
	{
		if (icon) icon.SetActive(false);
	}
}
