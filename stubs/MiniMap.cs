// Replacement for the asset-store mini map (bl_MiniMap, bl_MiniMapItem), not the package: each item
// puts a mark for its object on the mini map when it starts, and HideItem hides that mark.
using UnityEngine;
using UnityEngine.UI;

public class bl_MiniMap : MonoBehaviour { }

public class bl_MiniMapItem : MonoBehaviour
{
	/// <summary>The item's mark on the mini map.</summary>
	public GameObject icon;

	void Start()
	{
		bl_MiniMap map = (bl_MiniMap)FindObjectOfType(typeof(bl_MiniMap));
		if (map == null) return;
		icon = new GameObject(gameObject.name + "_mark");
		icon.AddComponent<Image>();
		icon.transform.SetParent(map.transform, false);
	}

	public void HideItem()
	{
		if (icon) icon.SetActive(false);
	}
}
