/*
 * Shows a table-status popup from a TwentyNine table state message. The three pre-game states
 * (table open, registering, starting) show the background and a fixed text. Every other listed
 * state hides both. A tableState value matching no case leaves the popup and its text exactly as
 * they were.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStateInfoBox : MonoBehaviour {

	public Text MessageContent;
	public RectTransform BG;

	public void ActDeactPop(bool status)
	{
		// Background and text are switched together so neither appears alone. A hidden popup keeps
		// its last text until the next shown state overwrites it.
		BG.gameObject.SetActive(status);
		MessageContent.gameObject.SetActive(status);
	}

	public void ShowStateMessage(TwentyNineMessage.TableState state)
	{
		// The raw tableState number is cast straight to the enum, so any number is accepted here.
		switch((TwentyNineGameData.TableStatusValues)state.tableState)
		{
		case TwentyNineGameData.TableStatusValues.TABLE_OPEN:
			{
				ActDeactPop(true);
				MessageContent.text = "Table Open";
				break;
			}
		case TwentyNineGameData.TableStatusValues.REGISTERING:
			{
				ActDeactPop(true);
				MessageContent.text = "Please wait for other players to join!";
				break;
			}
		case TwentyNineGameData.TableStatusValues.STARTING:
			{
				ActDeactPop(true);
				MessageContent.text = "Next game starts shortly";
				break;
			}
		case TwentyNineGameData.TableStatusValues.IN_PROGRESS:
			{
				ActDeactPop(false);
				break;
			}
		case TwentyNineGameData.TableStatusValues.IN_BETWEEN_MATCHES:
			{
				ActDeactPop(false);
				break;
			}
		case TwentyNineGameData.TableStatusValues.COMPLETED:
			{
				ActDeactPop(false);
				break;
			}
		case TwentyNineGameData.TableStatusValues.WAITING_FOR_GAME_END:
			{
				ActDeactPop(false);
				break;
			}
		case TwentyNineGameData.TableStatusValues.CRASHED:
			{
				ActDeactPop(false);
				break;
			}
		case TwentyNineGameData.TableStatusValues.TRN_END:
			{
				ActDeactPop(false);
				break;
			}
		case TwentyNineGameData.TableStatusValues.IN_BETWEEN_UR_DEALS:
			{
				ActDeactPop(false);
				break;
			}
		}
	}
}
