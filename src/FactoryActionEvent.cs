/*
 * Reports ActionType to Events.Factory each time ActionPerformed is called.
 */
using FullInspector;
using UnityEngine;

public class FactoryActionEvent : MonoBehaviour
{
	public EFactoryActions ActionType;

	public void ActionPerformed()
	{
		Events.Factory.FactoryAction(ActionType);
	}
}
