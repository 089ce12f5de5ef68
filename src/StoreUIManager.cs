/*
 * Declares only the nested four-value StoreHeliType enum; the component has no code.
 */
using UnityEngine;

namespace Soomla.Store.Example
{
	public class StoreUIManager : MonoBehaviour {

		public enum StoreHeliType { Heli1, Heli2, Heli3, Heli4 }
	}
}
