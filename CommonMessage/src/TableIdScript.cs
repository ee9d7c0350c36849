/*
 * Shows the table id and the local player's id in one text label, in the form "TableID = 123 / "
 * followed by the player id.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;

public class TableIdScript : MonoBehaviour
{
	public Text tableIdTxt;

	public void setTableId(long tableId)
	{
		tableIdTxt.text="TableID = "+(tableId)+" / "+UserData.Instance.playerID;
	}
}
