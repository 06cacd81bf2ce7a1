/*
 * Holds a scrolling card's state, which is only stored and read back, and writes caption text and
 * background image into the label and sprite wired to it. Both widgets must be wired before
 * SetBackgroundImage or SetItemCaption is called, because each writes straight into its widget.
 */
using UnityEngine;

namespace EscapeEngine.UILogic
{
	// A level card in a scrolling list: its state, caption and background image.
	public class ScrollItemUIController : MonoBehaviour
	{
		//-----------------------------------------------------------------------------
		[SerializeField]
		private UILabel caption = null;
		//-----------------------------------------------------------------------------
		[SerializeField]
		private UISprite background = null;
		//-----------------------------------------------------------------------------
		private UIScrollItemState itemState = UIScrollItemState.item_Lock;
		//-----------------------------------------------------------------------------
		public void SetItemState(UIScrollItemState newState)
		{
			itemState = newState;
		}
		//-----------------------------------------------------------------------------
		public UIScrollItemState GetItemState()
		{
			return itemState;
		}
		//-----------------------------------------------------------------------------
		public void SetBackgroundImage(string imageName, bool isVisible)
		{
			background.spriteName = imageName;
			// A false isVisible disables the sprite, and the host then leaves its name out of the
			// printed screen.
			background.enabled = isVisible;
		}
		//-----------------------------------------------------------------------------
		public void SetItemCaption(string text)
		{
			caption.text = text;
		}
		//-----------------------------------------------------------------------------
	}
}
