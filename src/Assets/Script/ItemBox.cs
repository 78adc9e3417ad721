/*
 * Component that tags a GameObject with an item name and selection state.
 */
using UnityEngine;

// アイテムボックスのボタン
public class ItemBox : MonoBehaviour {
	public string itemName;
	public bool isSelected;
}
