/*
 * Shows or hides a text banner describing the table's current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class PokerGameStateInfoBox : MonoBehaviour
{
	public Text MessageContent;
	public RectTransform BG;

	/// <summary>
	/// Toggles the background and the text together, so neither is shown without the other.
	/// </summary>
	public void ActDeactPop(bool status)
	{
		BG.gameObject.SetActive (status);
		MessageContent.gameObject.SetActive (status);
	}
	/// <summary>
	/// Shows the state message.
	/// </summary>
	/// <param name="state">State.</param>
	public void ShowStateMessage(PokerMessage.TableState state)
	{
		// The raw tableState is cast to the enum. Only the three waiting states show text, and the
		// other listed states hide the banner. A value not listed leaves the banner as it was.
		switch ((PokerGameData.TableStatusValues)state.tableState) {
		case PokerGameData.TableStatusValues.TABLE_OPEN:
			ActDeactPop (true);
			MessageContent.text = "Table Open";
			break;
		case PokerGameData.TableStatusValues.REGISTERING:
			ActDeactPop (true);
			MessageContent.text = "Please wait for other players to join!";
			break;
		case PokerGameData.TableStatusValues.STARTING:
			ActDeactPop (true);
			MessageContent.text = "Next game starts shortly";
			break;

		case PokerGameData.TableStatusValues.IN_PROGRESS:
			ActDeactPop (false);
			break;
		case PokerGameData.TableStatusValues.IN_BETWEEN_MATCHES:
			ActDeactPop (false);
			break;
		case PokerGameData.TableStatusValues.COMPLETED:
			ActDeactPop (false);
			break;
		case PokerGameData.TableStatusValues.WAITING_FOR_GAME_END:
			ActDeactPop (false);
			break;
		case PokerGameData.TableStatusValues.CRASHED:
			ActDeactPop (false);
			break;
		case PokerGameData.TableStatusValues.TRN_END:
			ActDeactPop (false);
			break;
		case PokerGameData.TableStatusValues.IN_BETWEEN_UR_DEALS:
			ActDeactPop (false);
			break;
		}
	}
}
