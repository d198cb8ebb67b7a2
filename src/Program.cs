/*
 * Creates the game, attaches a PhoneInput component, and runs it until it exits.
 */
namespace Blek
{
    static class Program
    {
        static void Main()
        {
            // The using block disposes the game once Run returns.
            using (Game1 game = new Game1())
            {
                game.Components.Add(new PhoneInput(game));
                game.Run();
            }
        }
    }
}
