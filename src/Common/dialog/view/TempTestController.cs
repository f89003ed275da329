/*
 * Test bootstrap: on Start it loads a dialog XML file from a fixed absolute path and has the
 * sibling DialogView play the first dialog of that file.
 */
using Common.dialog.model.xml;
using Common.dialog.view;
using UnityEngine;

namespace Common.dialog.view
{
    public class TempTestController : MonoBehaviour
    {
        void Start()
        {
            var diag = GetComponent<DialogView>();
            var dialogsPath =
                "/Users/devuser/Developer/Unity/Mellalor/Calvoto_Project/Assets/Tests/TestDialog.xml";
            var dialogs = DialogsModel.LoadPath(dialogsPath);

            diag.DisplaySequence(dialogs.GetDialog(0));
        }
    }
}
