/*
 * Styles a switch-table button from the ABFeatures socket message: SetEnabled picks a sprite and a
 * text colour for the enabled or disabled state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchTableText : MonoBehaviour {

	public Text _text;
	public Sprite[] _BtnImages;

	/// <summary>
	/// Both arrays are read at indices 0 to 3. Indices 0 and 1 are used when ABFeatures is missing
	/// or switchGameEnabled is false, and indices 2 and 3 when it is true; the even index is the
	/// enabled state.
	/// </summary>
	public Color[] colls;

	public void SetEnabled(bool val){
		if (val) {
			this.gameObject.GetComponent<Button> ().image.sprite = GetSprite (val);
		} else {
			this.gameObject.GetComponent<Button> ().image.sprite = GetSprite (val);
		}
		this._text.color = GetColor(val);
	}

	private Sprite GetSprite(bool val)
	{
		CommonMessage.ABFeatures abf =  GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
		// A missing message falls back to the plain sprites and logs an error only for the enabled
		// state.
		if (abf == null) {
			if (val) {
				Debug.LogError ("GetSprite abfeatures null");
				return this._BtnImages [0];
			} else {
				return this._BtnImages [1];
			}
		} else {
			if (abf.switchGameEnabled) {
				if (val) {
					return this._BtnImages [2];
				} else {
					return this._BtnImages [3];
				}
			} else {
				if (val) {
					return this._BtnImages [0];
				} else {
					return this._BtnImages [1];
				}
			}
		}
	}

	private Color GetColor(bool val)
	{
		CommonMessage.ABFeatures abf =  GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
		if (abf == null) {
			if (val) {
                return this.colls [0];
			} else {
                return this.colls [1];
			}
		} else {
			if (abf.switchGameEnabled) {
				if (val) {
                    return this.colls [2];
				} else {
                    return this.colls [3];
				}
			} else {
                if (val) {
                    return this.colls [0];
                } else {
                    return this.colls [1];
                }
			}
		}
	}
}
