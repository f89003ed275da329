/*
 * Holds a character entry from the dialog XML, looked up by Id for its name.
 */
namespace Scripts.Common.dialog.model.xml
{
    public class CharacterId
    {
        public uint Id;
        public string Name;
        public string StartBaseAnimName;
    }
}
