/*
 * Clears the saved chapter by setting the main model's SaveChapterId to -1.
 */
using Menu.model;
using strange.extensions.command.impl;
using UnityEngine;

namespace Menu.commands
{
	public class DiscardSaveCommand : Command
	{
		[Inject] public IMainModel model { get; set; }
		
		public override void Execute ()
		{
			Debug.Log("Discard Save");
			model.SaveChapterId = -1;
		}
	}
}
