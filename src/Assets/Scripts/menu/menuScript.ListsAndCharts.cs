/*
 * Coroutines that drive parts of the menu UI: an event popup, scroll lists of room and character
 * buttons, and bar charts of the statistics held on mS_. They all address widgets by index in
 * guiObjects. The list and chart coroutines spread their work over several frames. After each
 * pause they check whether their panel is still active and stop if it is not. Charts are cleared
 * with DestroyOldBalken and refilled bar by bar through CreateBalken, each bar scaled against the
 * largest value in its series.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class menuScript : MonoBehaviour
{
	/// <summary>
	/// Shows the popup for event kind i (0 to 5), pairing a text entry with eventTextures[i]. Any
	/// other i re-shows the popup but keeps the text and sprite from the previous event.
	/// </summary>
	public IEnumerator ShowEventMessage(int i)
	{
		PlaySound(14, false);
		// The popup is turned off and back on one frame later, so it is re-enabled even when it is
		// already visible.
		guiObjects[82].SetActive(false);
		yield return null;
		guiObjects[82].SetActive(true);
		if (i == 0)
		{
			((Text)guiObjects[82].transform.Find("Text_Event").GetComponent(typeof(Text))).text = tS_.text[172];
			((Image)guiObjects[83].GetComponent(typeof(Image))).sprite = eventTextures[0];
		}
		else if (i == 1)
		{
			((Text)guiObjects[82].transform.Find("Text_Event").GetComponent(typeof(Text))).text = tS_.text[211];
			((Image)guiObjects[83].GetComponent(typeof(Image))).sprite = eventTextures[1];
		}
		else if (i == 2)
		{
			((Text)guiObjects[82].transform.Find("Text_Event").GetComponent(typeof(Text))).text = tS_.text[285];
			((Image)guiObjects[83].GetComponent(typeof(Image))).sprite = eventTextures[2];
		}
		else if (i == 3)
		{
			((Text)guiObjects[82].transform.Find("Text_Event").GetComponent(typeof(Text))).text = tS_.text[330];
			((Image)guiObjects[83].GetComponent(typeof(Image))).sprite = eventTextures[3];
		}
		else if (i == 4)
		{
			((Text)guiObjects[82].transform.Find("Text_Event").GetComponent(typeof(Text))).text = tS_.text[331];
			((Image)guiObjects[83].GetComponent(typeof(Image))).sprite = eventTextures[4];
		}
		else if (i == 5)
		{
			((Text)guiObjects[82].transform.Find("Text_Event").GetComponent(typeof(Text))).text = tS_.text[355];
			((Image)guiObjects[83].GetComponent(typeof(Image))).sprite = eventTextures[5];
		}
	}

	/// <summary>
	/// Hides the list until b_menu's Animation stops playing, then shows it and starts filling it.
	/// A function of 0 fills it with characters and 1 with rooms; any other value only makes it
	/// visible again.
	/// </summary>
	public IEnumerator SwitchCharMenu(GameObject b_scrollView, GameObject b_menu, int function)
	{
		b_scrollView.SetActive(false);
		while (((Animation)b_menu.GetComponent(typeof(Animation))).isPlaying)
		{
			yield return null;
		}
		b_scrollView.SetActive(true);
		if (function == 0)
		{
			StartCoroutine(Create_PersonenButton());
		}
		else if (function == 1)
		{
			StartCoroutine(Create_RoomButton());
		}
	}

	public IEnumerator Create_RoomButton()
	{
		// Replaces the list reference with a new empty array. This method does not destroy earlier
		// button objects.
		arrRoomsButtons = new UnityScript.Lang.Array();
		int nRooms = 0;
		for (int i = 0; i < mapScript_.arrayObjectScripts.Length; i++)
		{
			// Checked on every room, so closing the panel ends the build. The filter buttons below
			// are enabled only when a full pass finishes, so an early stop leaves them as they
			// were.
			if (!guiObjects[315].activeSelf)
			{
				yield break;
			}
			var room = mapScript_.arrayObjectScripts[i];
			// Sand, lobby, floor, bridge, sky lobby and transport objects get no button.
			if (room && !room.isSand && !room.isLobby && !room.isFloor && !room.isBruecke && !room.isSkyLobby && !room.IsTransport())
			{
				nRooms++;
				GameObject newObj = Object.Instantiate<GameObject>(guiPrefabs[3]);
				newObj.transform.parent = guiObjects[326].transform;
				// Moving a flagged room to sibling index 0 puts it first in the list. This happens
				// when zustand is 0 or less, when it has rent but no tenant (mieterID of -1 or
				// less), or when any utility is missing. Each flagged room is placed in front of
				// those added before it, so the last flagged room ends up at the top.
				if (!(room.zustand > 0))
				{
					newObj.transform.SetSiblingIndex(0);
				}
				if (room.miete > 0 && room.mieterID <= -1)
				{
					newObj.transform.SetSiblingIndex(0);
				}
				if (room.keinStrom || room.keinWasser || room.keinMultimedia)
				{
					newObj.transform.SetSiblingIndex(0);
				}
				roomButtonScript rbS_ = (roomButtonScript)newObj.GetComponent(typeof(roomButtonScript));
				rbS_.mS_ = mS_;
				rbS_.objectScript_ = room;
				arrRoomsButtons.Add(rbS_);
				// The batch counter resets after the eleventh button, so about 11 buttons are
				// created per frame. For example, 30 rooms would take three frames.
				if (nRooms > 10)
				{
					nRooms = 0;
					yield return null;
				}
			}
		}
		((Button)guiObjects[320].GetComponent(typeof(Button))).interactable = true;
		((Button)guiObjects[321].GetComponent(typeof(Button))).interactable = true;
		((Button)guiObjects[322].GetComponent(typeof(Button))).interactable = true;
		((Button)guiObjects[323].GetComponent(typeof(Button))).interactable = true;
		((Button)guiObjects[332].GetComponent(typeof(Button))).interactable = true;
		((Button)guiObjects[333].GetComponent(typeof(Button))).interactable = true;
		((Button)guiObjects[334].GetComponent(typeof(Button))).interactable = true;
		((Button)guiObjects[335].GetComponent(typeof(Button))).interactable = true;
	}

	/// <summary>
	/// Builds one personenButton for each non-null entry in arrayCharsScripts. It works like the
	/// room list, pausing a frame after every 11 buttons, and enables the sort buttons only when
	/// the loop completes.
	/// </summary>
	public IEnumerator Create_PersonenButton()
	{
		arrPersonenButtons = new UnityScript.Lang.Array();
		int nChars = 0;
		for (int i = 0; i < mapScript_.arrayCharsScripts.Length; i++)
		{
			// If the character panel has been closed, the build stops here and the sort buttons
			// stay disabled.
			if (!guiObjects[225].activeSelf)
			{
				yield break;
			}
			if (mapScript_.arrayCharsScripts[i])
			{
				nChars++;
				GameObject newObj = Object.Instantiate<GameObject>(guiPrefabs[2]);
				newObj.transform.parent = guiObjects[226].transform;
				personenButtonScript psS_ = (personenButtonScript)newObj.GetComponent(typeof(personenButtonScript));
				psS_.mS_ = mS_;
				psS_.charScript_ = mapScript_.arrayCharsScripts[i];
				arrPersonenButtons.Add(psS_);
				if (nChars > 10)
				{
					nChars = 0;
					yield return null;
				}
			}
		}
		((Button)guiObjects[232].GetComponent(typeof(Button))).interactable = true;
		((Button)guiObjects[233].GetComponent(typeof(Button))).interactable = true;
		((Button)guiObjects[234].GetComponent(typeof(Button))).interactable = true;
		((Button)guiObjects[235].GetComponent(typeof(Button))).interactable = true;
	}

	/// <summary>
	/// Draws three columns for each period: income, expenses, and a labelled difference. This
	/// assumes stats_bilanz_ausgaben is at least as long as stats_bilanz_einnahmen.
	/// </summary>
	public IEnumerator DrawStatsBilanz()
	{
		DestroyOldBalken(125);
		DestroyOldBalken(126);
		DestroyOldBalken(127);
		int highestIncome = mS_.Get_Stats_Bilanz_Einnahmen_Highest();
		int highestExpenses = mS_.Get_Stats_Bilanz_Ausgaben_Highest();
		int highest = 0;
		// Income and expenses share one scale, the larger of the two maxima, so their bars can be
		// compared. With income peaking at 800 and expenses at 500, both columns are scaled
		// against 800.
		if (highestIncome > highestExpenses)
		{
			highest = highestIncome;
		}
		else
		{
			highest = highestExpenses;
		}
		for (int i = 0; i < mS_.stats_bilanz_einnahmen.Length; i++)
		{
			// For example, income 500 and expenses 300 give 200, labelled "$ " followed by
			// GetMoney(200).
			int difference = mS_.stats_bilanz_einnahmen[i] - mS_.stats_bilanz_ausgaben[i];
			GameObject newObj = CreateBalken(125);
			((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken((float)mS_.stats_bilanz_einnahmen[i], (float)highest, 380f, 17f, "null", 5);
			newObj = CreateBalken(126);
			((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken((float)mS_.stats_bilanz_ausgaben[i], (float)highest, 380f, 17f, "null", 7);
			newObj = CreateBalken(127);
			// The difference column is a fixed bar of 20 out of 100 that carries the amount as its
			// label. When the difference is zero it gets a zero bar with an empty label instead.
			if (difference != 0)
			{
				((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken(20f, 100f, 380f, 17f, "$ " + mS_.GetMoney((long)difference), 11);
			}
			else
			{
				((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken(0f, 100f, 380f, 17f, string.Empty, 11);
			}
			// Waiting between bars draws the chart one bar at a time. The panel check after the
			// wait stops drawing once the statistics panel closes.
			yield return new WaitForSeconds(0.01f);
			if (!guiObjects[125].activeSelf)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Charts stats_miete against its own maximum with a "$" label. Drawing stops when
	/// guiObjects[112] becomes inactive.
	/// </summary>
	public IEnumerator DrawStatMiete()
	{
		DestroyOldBalken(113);
		int highest = mS_.Get_Stats_Miete_Highest();
		for (int i = 0; i < mS_.stats_miete.Length; i++)
		{
			GameObject newObj = CreateBalken(113);
			((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken((float)mS_.stats_miete[i], (float)highest, 380f, 17f, "$", -1);
			yield return new WaitForSeconds(0.01f);
			if (!guiObjects[112].activeSelf)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Works like the rent chart but uses the upkeep series, drawing into container 111 and
	/// watching panel 110.
	/// </summary>
	public IEnumerator DrawStatUnterhaltungskosten()
	{
		DestroyOldBalken(111);
		int highest = mS_.Get_Stats_Unterhaltungskosten_Highest();
		for (int i = 0; i < mS_.stats_unterhaltungskosten.Length; i++)
		{
			GameObject newObj = CreateBalken(111);
			((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken((float)mS_.stats_unterhaltungskosten[i], (float)highest, 380f, 17f, "$", -1);
			yield return new WaitForSeconds(0.01f);
			if (!guiObjects[110].activeSelf)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Draws the hourly visitor series. The hourly charts pass 23 where the daily ones pass 17.
	/// </summary>
	public IEnumerator DrawStatBesucher1()
	{
		DestroyOldBalken(107);
		int highest = mS_.Get_Stats_Besucher_Stunde_Highest();
		for (int i = 0; i < mS_.stats_besucher_stunde.Length; i++)
		{
			GameObject newObj = CreateBalken(107);
			((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken((float)mS_.stats_besucher_stunde[i], (float)highest, 380f, 23f, string.Empty, -1);
			yield return new WaitForSeconds(0.01f);
			if (!guiObjects[108].activeSelf)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Uses the same container (107) as the hourly chart and clears it first, so switching between
	/// the two redraws the chart. The two differ in which panel they watch: 108 for hourly and 109
	/// for daily.
	/// </summary>
	public IEnumerator DrawStatBesucher2()
	{
		DestroyOldBalken(107);
		int highest = mS_.Get_Stats_Besucher_Tage_Highest();
		for (int i = 0; i < mS_.stats_besucher_tage.Length; i++)
		{
			GameObject newObj = CreateBalken(107);
			((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken((float)mS_.stats_besucher_tage[i], (float)highest, 380f, 17f, string.Empty, -1);
			yield return new WaitForSeconds(0.01f);
			if (!guiObjects[109].activeSelf)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Draws the hourly satisfaction chart with a star label. It shares container 129 with the
	/// daily version and stops when panel 130 closes.
	/// </summary>
	public IEnumerator DrawStatZufriedenheit1()
	{
		DestroyOldBalken(129);
		int highest = mS_.Get_Stats_Zufriedenheit_Stunde_Highest();
		for (int i = 0; i < mS_.stats_zufriedenheit_stunde.Length; i++)
		{
			GameObject newObj = CreateBalken(129);
			((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken((float)mS_.stats_zufriedenheit_stunde[i], (float)highest, 380f, 23f, "★", -1);
			yield return new WaitForSeconds(0.01f);
			if (!guiObjects[130].activeSelf)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Daily counterpart of the satisfaction chart, which stops when panel 131 is no longer active.
	/// </summary>
	public IEnumerator DrawStatZufriedenheit2()
	{
		DestroyOldBalken(129);
		int highest = mS_.Get_Stats_Zufriedenheit_Tage_Highest();
		for (int i = 0; i < mS_.stats_zufriedenheit_tage.Length; i++)
		{
			GameObject newObj = CreateBalken(129);
			((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken((float)mS_.stats_zufriedenheit_tage[i], (float)highest, 380f, 17f, "★", -1);
			yield return new WaitForSeconds(0.01f);
			if (!guiObjects[131].activeSelf)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Draws the hourly attraction chart with a "$" label in container 115 and stops when panel 116
	/// closes.
	/// </summary>
	public IEnumerator DrawStatAttraktion1()
	{
		DestroyOldBalken(115);
		int highest = mS_.Get_Stats_Attraktion_Stunde_Highest();
		for (int i = 0; i < mS_.stats_attraktion_stunde.Length; i++)
		{
			GameObject newObj = CreateBalken(115);
			((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken((float)mS_.stats_attraktion_stunde[i], (float)highest, 380f, 23f, "$", -1);
			yield return new WaitForSeconds(0.01f);
			if (!guiObjects[116].activeSelf)
			{
				break;
			}
		}
	}

	/// <summary>
	/// Draws the daily attraction series into the same container 115, clearing it first, and
	/// watches panel 117.
	/// </summary>
	public IEnumerator DrawStatAttraktion2()
	{
		DestroyOldBalken(115);
		int highest = mS_.Get_Stats_Attraktion_Tage_Highest();
		for (int i = 0; i < mS_.stats_attraktion_tage.Length; i++)
		{
			GameObject newObj = CreateBalken(115);
			((statisticBalkenScript)newObj.GetComponent(typeof(statisticBalkenScript))).SetBalken((float)mS_.stats_attraktion_tage[i], (float)highest, 380f, 17f, "$", -1);
			yield return new WaitForSeconds(0.01f);
			if (!guiObjects[117].activeSelf)
			{
				break;
			}
		}
	}
}
