using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Common.dialog.view
{
	/// <summary>
	/// Component to automatically adjust the size of a list of TextMeshProUGUI objects to the smallest size needed for one of them
	/// </summary>
	public class AutoSizeTMPFields : MonoBehaviour
	{
		[SerializeField]
		string CatégorieDesTextes;

		/// <summary>
		/// List of TMPro UI Object to handle
		/// </summary>
		public List<TextMeshProUGUI> TMP_To_Check;

		/// <summary>
		/// The absolute min size to be applied
		/// </summary>
		public uint AbsoluteMinSize = 10;

		CanvasGroup _group;
		int _minSize = int.MaxValue;
		List<GameObject> GameObjectToDeactivate = new List<GameObject>();

		void Start()
		{
			StartCoroutine(InternalExecute());
		}

		/// <summary>
		/// Runs the update on the list of TMPro UI Object
		/// </summary>
		public void Execute()
		{
			StartCoroutine(InternalExecute());
		}
		/// <summary>
		/// Inner executing coroutine
		/// </summary>
		IEnumerator InternalExecute()
		{
			
			_group = gameObject.GetComponent<CanvasGroup>();
			if (_group == null)
				_group = gameObject.AddComponent<CanvasGroup>();
			// Hidden while fonts are resized so intermediate sizes are never visible.
			_group.alpha = 0;
			// Reset so each run measures afresh instead of keeping a smaller size from an earlier
			// run.
			_minSize = int.MaxValue;

			foreach (TextMeshProUGUI txt in TMP_To_Check)
			{
				if (txt == null)
					continue;
				// Activate all gameobject to have something done
				activateParent(txt.gameObject);
				// Auto-sizing with a high maximum lets each text settle at the largest size its
				// box fits.
				txt.enableAutoSizing = true;
				txt.fontSizeMax = 250;
			}

			// Wait 2 fixed updates to be sure it's fine
			yield return new WaitForFixedUpdate();
			yield return new WaitForFixedUpdate();

			foreach (TextMeshProUGUI txt in TMP_To_Check)
			{
				if (txt == null)
					continue;
				// The smallest size any field needed becomes the shared size. For example, 32, 28
				// and 40 set every field to 28.
				if (_minSize > txt.fontSize)
				{
					Debug.Log("Police réduite à " + txt.fontSize + " par " + txt.gameObject.name);
					_minSize = (int)txt.fontSize;
				}
			}

			yield return new WaitForFixedUpdate();
			_updateSizes(_minSize);
			DeactivateParents();
			_group.alpha = 1;
		}
		void _updateSizes(int size)
		{
			// Clamped at AbsoluteMinSize, so a field needing 8 gets 10 with the default and may
			// overflow.
			if (size < AbsoluteMinSize)
				size = (int)AbsoluteMinSize;
			foreach (TextMeshProUGUI txt in TMP_To_Check)
			{
				if (txt == null)
					continue;
				txt.enableAutoSizing = false;
				txt.fontSize = size;
			}
		}
		/// <summary>
		/// Simple trigger the Destroys the script : then the others can be modified
		/// </summary>
		public void DestroyScript()
		{
			Object.Destroy(this);
		}

		/// <summary>
		/// Walks up to the root and records only objects that were inactive, so DeactivateParents
		/// restores just those.
		/// </summary>
		void activateParent(GameObject go)
		{
			if (!go.activeSelf)
			{
				Debug.Log("Activating " + go.name);
				go.SetActive(true);
				GameObjectToDeactivate.Add(go);
			}
			if (go.transform.parent != null)
				activateParent(go.transform.parent.gameObject);
		}
		void DeactivateParents()
		{
			foreach (var go in GameObjectToDeactivate)
			{
				go.SetActive(false);
			}
			GameObjectToDeactivate.Clear();
		}
	}
}
