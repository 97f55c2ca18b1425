/*
 * Plays a guide step's plot dialog. It loads the Plot table row at Param, parses it into lines and
 * shows one line per click. After the last line it hides itself and asks the guide manager for
 * NextPopUp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuideNpcDialog_bw : MonoBehaviour
{
	public UILabel _GuideLbl;

	public UITexture _NpcHeadTex;

	public UILabel _NameLbl;

	private int _CurDialogId;

	private GuidePopUp_bw _PopUpInfo;

	private List<QuestDialogData_bw> _QuestDialog;

	private void SetDialogText_bw()
	{
		QuestDialogData_bw questDialogData_bw = this._QuestDialog[this._CurDialogId];
		// Mark 0 shows the player's name. -1 keeps the previous name and portrait. Any other value
		// is an NPC id used to load the name and portrait.
		if (questDialogData_bw.Mark == 0)
		{
			if (Game.ClientRoleInfo != null)
			{
				this._NameLbl.text = Game.ClientRoleInfo.role_name;
			}
		}
		else if (questDialogData_bw.Mark != -1)
		{
			this._NameLbl.text = (string)ExlDataMgr.NPC.GetField(questDialogData_bw.Mark, ExlField_Npc.NpcName);
			this._NpcHeadTex.material.mainTexture = (Resources.Load((string)ExlDataMgr.NPC.GetField(questDialogData_bw.Mark, ExlField_Npc.Tex_2)) as Texture);
			this._NpcHeadTex.MakePixelPerfect();
		}
		this._GuideLbl.text = questDialogData_bw.DialogStr;
	}

	public void OnShow_bw(GuidePopUp_bw pop)
	{
		base.gameObject.SetActiveRecursively(true);
		int index = pop.Param;
		ExlRow_bw rowByIndex = ExlDataMgr.Plot.GetRowByIndex(index);
		string textData = rowByIndex.GetRowField(ExlField_Plot.Plot).ToString();
		this._QuestDialog = QuestBasePojo_bw.ParseDialogList_bw(textData);
		// Starts from the first line each time the dialog is shown.
		this._CurDialogId = 0;
		this.SetDialogText_bw();
		this._PopUpInfo = pop;
	}

	private void OnClick()
	{
		this._CurDialogId++;
		// With 3 lines, clicks move the index from 0 to 1 to 2, and the third click reaches 3 and
		// ends the dialog.
		if (this._CurDialogId >= this._QuestDialog.Count)
		{
			base.gameObject.SetActiveRecursively(false);
			Game.GuideMgr.PopUp(this._PopUpInfo.NextPopUp);
		}
		else
		{
			this.SetDialogText_bw();
		}
	}

	private void OnDisable()
	{
		// Releases the portrait texture when the dialog hides after its last line.
		Resources.UnloadAsset(this._NpcHeadTex.material.mainTexture);
		this._NpcHeadTex.material.mainTexture = null;
	}
}
