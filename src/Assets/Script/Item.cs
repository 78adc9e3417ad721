using UnityEngine;

// アイテム itemStatus: 0 未取得 1 所持 7 使用済み
public class Item {
	public string itemName;
	public int itemStatus;
	public Sprite itemImageSmall;
}
