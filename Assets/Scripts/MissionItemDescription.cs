/*
 * Shows a prefix plus one string field of the owning stripe's MissionInfos, with the field chosen
 * by name through reflection; init must run before update.
 */
using UnityEngine;
using System;
using System.Reflection;

public class MissionItemDescription : MonoBehaviour, IMission_Component {

	MissionStripe myMaster;

	tk2dTextMesh text;

	Type infoType;

	[SerializeField] string prefix;
	[SerializeField] string fieldToRepresent = "description";

	public void init( MissionStripe item ) {
		myMaster = item;
		text = GetComponent<tk2dTextMesh>();
		infoType = typeof( MissionInfos );
	}

	public void update() {
		if( text != null ) {
			// fieldToRepresent must name a public string field, or this line throws.
			text.text = prefix + (string)infoType.GetField( fieldToRepresent ).GetValue( myMaster.infos );
			text.Commit();
		}
	}

	public void newMission() {
		update();
	}
	
	public void highlight() {
	}



}
