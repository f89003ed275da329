// Stands in for TMPro.TextMeshProUGUI (TextMesh Pro): the UI text component; its canvas rebuild runs from Update.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
        void Update()
        {
            Rebuild();
        }
    }
}
