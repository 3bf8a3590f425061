/*
 * Swipe grid of guild members: setData converts the list to DataObjects for RefreshData, and the
 * other overrides only call their base versions.
 */
using UnityEngine;
using System.Collections.Generic;
using DorvaDex.Data;

public class MemberList : SwipeGrid
{
	private bool notifyTutorial;

	private void Awake() {
	}

	private void OnDestroy() {
	}

	protected override void CreateGridSlots()
	{
		base.CreateGridSlots();
	    var element = _elements[0].gameObject.GetComponent<TutorialElement>();
	}
	
	public void setData(List<ServiceGuildMemberData> data)
	{
		RefreshData(DataObject.convertDataList<ServiceGuildMemberData>(data));
	}
	
	protected override void Update()
	{
		base.Update();
	}
}
