using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour
{
	private string infoTextName = "InfoText1";
	private string arrowName = "Arrow";
	private string headerTextName = "HeaderText";

	private int arrowIndex;

	public const int SIZE_SMALL = 1;
	public const int SIZE_LARGE = 2;
	public const int SIZE_XTRA_LARGE = 3;
	
	/// <summary>
	/// Right and Top share the value 3, so a switch can never tell them apart; each pointer
	/// direction reads only the pair that suits its axis.
	/// </summary>
	public enum ArrowPosition : int 
	{
		Left = 0,
		Bottom = 1,
		Center = 2,
		Right = 3,
		Top = 3
	};
	
	public enum ArrowPointer : int 
	{
		Left = 1,
		Top = 2,
		Right = 3,
		Bottom = 4
	};



	/// <summary>
	/// The children are looked up by name, so the prefab must hold HeaderText, InfoText1 to
	/// InfoText3 and Arrow, with the background as child 0.
	/// </summary>
	public void initTutorial(string headerTextStr, string infoTextStr, int arrowPointer, int arrowPosition, int size)
	{
		createToolTip(headerTextStr,infoTextStr,arrowPointer,arrowPosition,size);
	}

	public void initTutorial(string infoTextStr, int arrowPointer, int arrowPosition, int size)
	{
		createToolTip(string.Empty,infoTextStr,arrowPointer,arrowPosition,size);
	}

	/**
	 * Create a new tooltip
	 * @param headerTextStr: Header for tooltip, if any. Pass empty string if not needed
	 * @param infoTextStr: Message 
	 * @param arrowPointer: There are four directions which the arrow can point
	 * @param arrowPosition: Position of the arrow where can be placed based on arrow pointer
	 * @param size: Representing the size of the tooltip, larger the size more text can be added to the tootip
	 */
	private void createToolTip(string headerTextStr, string infoTextStr, int arrowPointer, int arrowPosition, int size)
	{
		// Order matters: the background is sized first because the header and arrow positions read
		// its rect, and showInfoText records arrowIndex before either arrow step uses it.
		setBgSize(size);
		showHeaderText(headerTextStr);
		showInfoText(infoTextStr,headerTextStr);
		setArrowRotation(arrowPointer);
		setArrowPlacement(arrowPointer,arrowPosition);
	}

	/**
	 * Set size of the background
	 * @param size: Size of the background depending on small, large and xtra large
	 */
	private void setBgSize(int size)
	{
		// Scales the current size rather than a fixed base, so calling this again on the same
		// object grows it again, e.g. 200 wide becomes 240, then 288 at SIZE_LARGE.
		float width = getBgRT().rect.width;
		float height = getBgRT().rect.height;
		
		// An unknown size keeps the current dimensions and whichever info text name was last set.
		switch(size)
		{
		case TutorialScript.SIZE_SMALL:
			infoTextName = "InfoText1";
			break;
			
		case TutorialScript.SIZE_LARGE:
			width *= 1.2f;
			height *= 1.2f;
			infoTextName = "InfoText2";
			break;
			
		case TutorialScript.SIZE_XTRA_LARGE:
			width *= 1.4f;
			height *= 1.4f;
			infoTextName = "InfoText3";
			break;
		}
		
		getBgRT ().sizeDelta = new Vector2(width, height);
	}

	/**
	 * Show header text if any
	 * @param headerTextStr: Text for the heading
	 */
	private void showHeaderText(string headerTextStr)
	{
		// An empty header leaves the header child untouched, with its text and position unchanged.
		if(headerTextStr.Length <= 0)
		{
			return;
		}
		
		int count = transform.childCount;
		Text childText;
		
		for(int i = 0; i < count; i++)
		{
			string childName = transform.GetChild(i).name;
			
			if(childName == headerTextName)
			{
				childText = transform.GetChild(i).GetComponent<Text>();
				childText.text = headerTextStr;
				
				Vector3 pos = childText.transform.localPosition;
				RectTransform rectTransform = (RectTransform)childText.transform;
				
				// Puts the header one and a half header heights below the top edge of the
				// background, e.g. with a background centred at 0 and 300 high and a 20 high
				// header: 150 - 30 = 120.
				pos.y = getBgRT().localPosition.y+getBgRT().rect.height/2-(rectTransform.rect.height*1.5f);
				
				childText.transform.localPosition = pos;
			}
		}
	}

	/**
	 * Show the message paragraph
	 * @param infoStr: Message to be displayed as tooltip 
	 * @param headerTextStr: Heading for the message (Optional)
	 */
	private void showInfoText(string infoStr, string headerTextStr)
	{
		int count = transform.childCount;
		Text childText;
		
		for(int i = 0; i < count; i++)
		{
			string childName = transform.GetChild(i).name;
			
			if(childName == infoTextName)
			{
				childText = transform.GetChild(i).GetComponent<Text>();
				childText.text = infoStr;
				
				// Only the info text of the chosen size moves; it shifts down 10 in world units to
				// clear the header.
				if(headerTextStr.Length > 0)
				{
					Vector3 pos = childText.transform.position;
					pos.y -= 10;
					childText.transform.position = pos;
				}
			}
			else if(childName == arrowName)
			{
				// Arrow lookup is only refreshed here, so getArrowTransform depends on this having
				// run first.
				arrowIndex = i;
			}
		}
	}


	/**
	 * Set the direction the tooltip must point too based on param passed
	 * @param arrowPointer: Direction to which the arrow must be pointing to
	 */
	private void setArrowRotation(int arrowPointer)
	{
		int rot = 0;
		
		switch(arrowPointer)
		{
		case (int)TutorialScript.ArrowPointer.Bottom:
			rot=0;
			break;
			
		case (int)TutorialScript.ArrowPointer.Right:
			rot=90;
			break;
			
		case (int)TutorialScript.ArrowPointer.Top:
			rot=180;
			break;
			
		case (int)TutorialScript.ArrowPointer.Left:
			rot=270;
			break;
		}
		
		RectTransform rectTransform = (RectTransform)getArrowTransform().transform;
		// Rotate is relative, so reusing the tooltip adds to any rotation already applied.
		rectTransform.transform.Rotate(new Vector3(0f,0f,(float)rot));
	}

	/**
	 * Position of the arrow when the tooltip is displayed, minor changes will change the tooltip completely, play
	 * with the values to finalise the correct positions
	 * @param arrowPointer: Direction in which the arrow must be pointing too
	 * @param arrowPsition: Actual position on where the arrow must be place in regards to the message box
	 */
	private void setArrowPlacement(int arrowPointer, int arrowPsition)
	{
		// The offsets are measured from the background's edges in its local space. A position that
		// does not match the pointer's axis leaves that coordinate at 0.
		Transform arrowTransform = getArrowTransform();
		Vector3 arrowPos = arrowTransform.transform.localPosition;
		float arrowX=0f, arrowY=0f;
		
		switch(arrowPointer)
		{
		case (int)TutorialScript.ArrowPointer.Bottom:
			
			switch(arrowPsition)
			{
			case (int)TutorialScript.ArrowPosition.Left:
				arrowX = getBgRT().transform.localPosition.x-getBgRT().rect.width/2+20+50;
				break;
				
			case (int)TutorialScript.ArrowPosition.Center:
				arrowX = getBgRT().transform.localPosition.x;
				break;
				
			case (int)TutorialScript.ArrowPosition.Right:
				arrowX = getBgRT().transform.localPosition.x+getBgRT().rect.width/2-70;
				break;
			}
			arrowY = getBgRT().transform.localPosition.y-getBgRT().rect.height/2+12;
			break;
			
			
		case (int)TutorialScript.ArrowPointer.Right:
			
			switch(arrowPsition)
			{
			case (int)TutorialScript.ArrowPosition.Bottom:
				arrowY = getBgRT().transform.localPosition.y-getBgRT().rect.height/2+60;
				break;
				
			case (int)TutorialScript.ArrowPosition.Center:
				arrowY = getBgRT().transform.localPosition.y;
				break;
				
			case (int)TutorialScript.ArrowPosition.Top:
				arrowY = getBgRT().transform.localPosition.y+getBgRT().rect.height/2-50;
				break;
			}
			arrowX = getBgRT().transform.localPosition.x+getBgRT().rect.width/2-11;
			break;
			
			
		case (int)TutorialScript.ArrowPointer.Top:
			
			switch(arrowPsition)
			{
			case (int)TutorialScript.ArrowPosition.Left:
				arrowX = getBgRT().transform.localPosition.x-getBgRT().rect.width/2+20+50;
				break;
				
			case (int)TutorialScript.ArrowPosition.Center:
				arrowX = getBgRT().transform.localPosition.x;
				break;
				
			case (int)TutorialScript.ArrowPosition.Right:
				arrowX = getBgRT().transform.localPosition.x+getBgRT().rect.width/2-70;
				break;
			}
			arrowY = getBgRT().transform.localPosition.y+getBgRT().rect.height/2-10;
			break;
			
			
		case (int)TutorialScript.ArrowPointer.Left:
			
			switch(arrowPsition)
			{
			case (int)TutorialScript.ArrowPosition.Bottom:
				arrowY = getBgRT().transform.localPosition.y-getBgRT().rect.height/2+60;
				break;
				
			case (int)TutorialScript.ArrowPosition.Center:
				arrowY = getBgRT().transform.localPosition.y;
				break;
				
			case (int)TutorialScript.ArrowPosition.Top:
				arrowY = getBgRT().transform.localPosition.y+getBgRT().rect.height/2-50;
				break;
			}
			arrowX = getBgRT().transform.localPosition.x-getBgRT().rect.width/2+10;
			break;
		}
		
		arrowPos.x = arrowX;
		arrowPos.y = arrowY;
		
		arrowTransform.transform.localPosition = arrowPos;
	}

	/**
	 * Get the rect transform of the background 
	 * @return: RectTransform based on the background
	 */
	private RectTransform getBgRT()
	{
		// Assumes the background is always the first child.
		RectTransform rt = (RectTransform)transform.GetChild(0);
		return rt;
	}

	/**
	 * Get the transform of the arrow based on index of the transform
	 * @return: Transform of the arrow 
	 */
	private Transform getArrowTransform()
	{
		Transform t =  transform.GetChild(arrowIndex);
		return t;
	}
}
