namespace Blek
{
    public partial class Level
    {
        void loadLevels() { }
    }
}
