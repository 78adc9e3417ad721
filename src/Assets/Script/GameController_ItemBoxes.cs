/*
 * Runs the seven-box item bar. Tapping a box makes its item the selection (hotItemName), which
 * CheckAction applies to the next scene tap. Tapping the selected box again opens the item in item
 * mode through DisplayCurrentItem. DisplayItems runs at the end of every SetScene: it rebuilds the
 * list of OWNED items and fills the boxes. With eight or more items it splits them into two pages,
 * using box 7 as the right arrow on page one and box 1 as the left arrow on page two; both arrows
 * switch itemBoxPage.
 */
using UnityEngine;

public partial class GameController : MonoBehaviour {
	/// <summary>
	/// Box 1 also serves as the left arrow on the second page; tapping it returns to page one and
	/// clears the selection before redrawing.
	/// </summary>
	public void OnItemBox1Clicked() {
		if (itemBox1.itemName == "BLANK")
			return;

		if (disabledUI)
			return;
		
		searchSound.Play ();
		if (itemBox1.itemName == "LeftArrow") {
			itemBoxPage = true;
			hotItemName = "BLANK";
			ClearSelectedItemBox ();
			SetScene();
			return;
		}
		// A second tap on the selected box opens the item in item mode; a first tap clears any
		// other selection and selects this one.
		if (itemBox1.isSelected) {
			itemBox1.isSelected = false;
			itemLook = false;
			DisplayCurrentItem ();
		} else {
			ClearSelectedItemBox ();
			itemBox1.isSelected = true;
			hotItemName = itemBox1.itemName;
		}
	}
	
	/// <summary>
	/// Same select-then-open toggle as box 1, without page arrows; boxes 3 to 6 repeat it.
	/// </summary>
	public void OnItemBox2Clicked() {
		if (itemBox2.itemName == "BLANK")
			return;
		
		if (disabledUI)
			return;
		
		searchSound.Play ();
		if (itemBox2.isSelected) {
			itemBox2.isSelected = false;
			itemLook = false;
			DisplayCurrentItem ();
		} else {
			ClearSelectedItemBox ();
			itemBox2.isSelected = true;
			hotItemName = itemBox2.itemName;
		}
	}
	
	public void OnItemBox3Clicked() {
		if (itemBox3.itemName == "BLANK")
			return;
		
		if (disabledUI)
			return;
		
		searchSound.Play ();
		if (itemBox3.isSelected) {
			itemBox3.isSelected = false;
			itemLook = false;
			DisplayCurrentItem ();
		} else {
			ClearSelectedItemBox ();
			itemBox3.isSelected = true;
			hotItemName = itemBox3.itemName;
		}
	}
	
	public void OnItemBox4Clicked() {
		if (itemBox4.itemName == "BLANK")
			return;
		
		if (disabledUI)
			return;
		
		searchSound.Play ();
		if (itemBox4.isSelected) {
			itemBox4.isSelected = false;
			itemLook = false;
			DisplayCurrentItem ();
		} else {
			ClearSelectedItemBox ();
			itemBox4.isSelected = true;
			hotItemName = itemBox4.itemName;
		}
	}
	
	public void OnItemBox5Clicked() {
		if (itemBox5.itemName == "BLANK")
			return;
		
		if (disabledUI)
			return;
		
		searchSound.Play ();
		if (itemBox5.isSelected) {
			itemBox5.isSelected = false;
			itemLook = false;
			DisplayCurrentItem ();
		} else {
			ClearSelectedItemBox ();
			itemBox5.isSelected = true;
			hotItemName = itemBox5.itemName;
		}
	}
	
	public void OnItemBox6Clicked() {
		if (itemBox6.itemName == "BLANK")
			return;
		
		if (disabledUI)
			return;
		
		searchSound.Play ();
		if (itemBox6.isSelected) {
			itemBox6.isSelected = false;
			itemLook = false;
			DisplayCurrentItem ();
		} else {
			ClearSelectedItemBox ();
			itemBox6.isSelected = true;
			hotItemName = itemBox6.itemName;
		}
	}
	
	public void OnItemBox7Clicked() {
		if (itemBox7.itemName == "BLANK")
			return;
		
		if (disabledUI)
			return;
		
		searchSound.Play ();
		// Box 7 also serves as the right arrow on the first page; tapping it moves to page two.
		if (itemBox7.itemName == "RightArrow") {
			itemBoxPage = false;
			hotItemName = "BLANK";
			ClearSelectedItemBox ();
			SetScene();
			return;
		}
		if (itemBox7.isSelected) {
			itemBox7.isSelected = false;
			itemLook = false;
			DisplayCurrentItem ();
		} else {
			ClearSelectedItemBox ();
			itemBox7.isSelected = true;
			hotItemName = itemBox7.itemName;
		}
	}

	/// <summary>
	/// Moves the selection into currentItemName and switches to item mode, so SetScene draws
	/// Item/&lt;name&gt;; the state is then saved.
	/// </summary>
	private void DisplayCurrentItem() {
		currentItemName = hotItemName;
		hotItemName = "BLANK";
		itemMode = true;
		SetScene ();
		SaveData ();
	}
	
	/// <summary>
	/// Clears every highlight and the selected item name.
	/// </summary>
	public void ClearSelectedItemBox() {
		itemBox1.isSelected = itemBox2.isSelected = itemBox3.isSelected = 
			itemBox4.isSelected = itemBox5.isSelected = 
			itemBox6.isSelected = itemBox7.isSelected = false;
		hotItemName = "BLANK";
	}

	private void ClearOwnItems() {
		for (int i = 0; i < ownItem.Length; i++) {
			ownItem[i]=blankItem;
		}
	}

	/// <summary>
	/// Fills ownItem with OWNED items in item-array order, each into the first slot still named
	/// "BLANK". Owned items beyond ownItem.Length find no slot and are not shown.
	/// </summary>
	private void ListUpOwnItems() {
		ClearOwnItems ();
		for (int i = 0; i < item.Length; i++) {
			if(item[i].itemStatus==OWNED) {
				for (int j = 0; j < ownItem.Length; j++) {
					if(ownItem[j].itemName=="BLANK") {
						ownItem[j]=item[i];
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Resets all seven boxes to the blank item, so boxes without an item show the blank sprite.
	/// </summary>
	private void ClearItems() {
		itemBox1.itemName = blankItem.itemName;
		itemBox2.itemName = blankItem.itemName;
		itemBox3.itemName = blankItem.itemName;
		itemBox4.itemName = blankItem.itemName;
		itemBox5.itemName = blankItem.itemName;
		itemBox6.itemName = blankItem.itemName;
		itemBox7.itemName = blankItem.itemName;
		itemImage1.sprite = blankItem.itemImageSmall;
		itemImage2.sprite = blankItem.itemImageSmall;
		itemImage3.sprite = blankItem.itemImageSmall;
		itemImage4.sprite = blankItem.itemImageSmall;
		itemImage5.sprite = blankItem.itemImageSmall;
		itemImage6.sprite = blankItem.itemImageSmall;
		itemImage7.sprite = blankItem.itemImageSmall;
	}

	/// <summary>
	/// Called at the end of every SetScene.
	/// </summary>
	public void DisplayItems() {
		ListUpOwnItems ();
		ClearItems ();
		// With slot 7 blank, at most seven items are owned and all fit on one page.
		if (ownItem [7].itemName == "BLANK") {
			itemBox1.itemName = ownItem [0].itemName;
			itemBox2.itemName = ownItem [1].itemName;
			itemBox3.itemName = ownItem [2].itemName;
			itemBox4.itemName = ownItem [3].itemName;
			itemBox5.itemName = ownItem [4].itemName;
			itemBox6.itemName = ownItem [5].itemName;
			itemBox7.itemName = ownItem [6].itemName;
			itemImage1.sprite = ownItem [0].itemImageSmall;
			itemImage2.sprite = ownItem [1].itemImageSmall;
			itemImage3.sprite = ownItem [2].itemImageSmall;
			itemImage4.sprite = ownItem [3].itemImageSmall;
			itemImage5.sprite = ownItem [4].itemImageSmall;
			itemImage6.sprite = ownItem [5].itemImageSmall;
			itemImage7.sprite = ownItem [6].itemImageSmall;
		} else {
			// Page one shows slots 0 to 5 plus the right arrow; page two shows the left arrow plus
			// slots 6 to 11. With nine owned items, page two shows items 6 to 8 and three blank
			// boxes.
			if(itemBoxPage){
				itemBox1.itemName = ownItem [0].itemName;
				itemBox2.itemName = ownItem [1].itemName;
				itemBox3.itemName = ownItem [2].itemName;
				itemBox4.itemName = ownItem [3].itemName;
				itemBox5.itemName = ownItem [4].itemName;
				itemBox6.itemName = ownItem [5].itemName;
				itemBox7.itemName = rightArrow.itemName;
				itemImage1.sprite = ownItem [0].itemImageSmall;
				itemImage2.sprite = ownItem [1].itemImageSmall;
				itemImage3.sprite = ownItem [2].itemImageSmall;
				itemImage4.sprite = ownItem [3].itemImageSmall;
				itemImage5.sprite = ownItem [4].itemImageSmall;
				itemImage6.sprite = ownItem [5].itemImageSmall;
				itemImage7.sprite = rightArrow.itemImageSmall;
			}else{
				itemBox1.itemName = leftArrow.itemName;
				itemBox2.itemName = ownItem [6].itemName;
				itemBox3.itemName = ownItem [7].itemName;
				itemBox4.itemName = ownItem [8].itemName;
				itemBox5.itemName = ownItem [9].itemName;
				itemBox6.itemName = ownItem [10].itemName;
				itemBox7.itemName = ownItem [11].itemName;
				itemImage1.sprite = leftArrow.itemImageSmall;
				itemImage2.sprite = ownItem [6].itemImageSmall;
				itemImage3.sprite = ownItem [7].itemImageSmall;
				itemImage4.sprite = ownItem [8].itemImageSmall;
				itemImage5.sprite = ownItem [9].itemImageSmall;
				itemImage6.sprite = ownItem [10].itemImageSmall;
				itemImage7.sprite = ownItem [11].itemImageSmall;
			}
			
		}
	}
}
