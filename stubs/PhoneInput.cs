// Stand-in for the phone's touch screen and Back key (a device), which MonoGame DesktopGL does not feed.
// The left mouse button is the finger: fed to MonoGame's own TouchPanel, which builds the touches and gestures.
// Escape is the Back key: a virtual SDL game controller, read by MonoGame as player one, whose Back
// button is down for one whole update per press, as the phone reports it.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Blek
{
    class PhoneInput : GameComponent
    {
        const string SDL = "libSDL2-2.0.so.0";
        [DllImport(SDL)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(SDL)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(SDL)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(SDL)] static extern void SDL_JoystickUpdate();

        static readonly MethodInfo AddEvent = typeof(TouchPanel).GetMethod("AddEvent", BindingFlags.Static | BindingFlags.NonPublic,
            null, new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2) }, null);

        IntPtr controller;
        int touchId;
        bool mouseDown;
        Vector2 mousePosition;
        bool escapeDown;
        bool backPressed;

        public PhoneInput(Game game)
            : base(game)
        {
            // updated after the game's own components, so that Back is down from one update's end to the next one's
            UpdateOrder = int.MaxValue;
            controller = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 0, 15, 0));
        }

        public void Touch(TouchLocationState state, Vector2 position)
        {
            if (state == TouchLocationState.Pressed)
                touchId++;
            AddEvent.Invoke(null, new object[] { touchId, state, position });
        }

        public void PressBack()
        {
            backPressed = true;
        }

        public override void Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            // Only one finger is ever down here, as the mouse gives a single touch, while a
            // phone's touch screen can report several at once.
            bool down = mouse.LeftButton == ButtonState.Pressed;
            Vector2 position = new Vector2(mouse.X, mouse.Y);
            // a finger held still makes no move, so a held button feeds Moved only when the mouse has moved
            if (down != mouseDown || (down && position != mousePosition))
                Touch(!down ? TouchLocationState.Released : mouseDown ? TouchLocationState.Moved : TouchLocationState.Pressed, position);
            mouseDown = down;
            mousePosition = position;

            bool escape = Keyboard.GetState().IsKeyDown(Keys.Escape);
            if (escape && !escapeDown)
                backPressed = true;
            escapeDown = escape;

            SDL_JoystickSetVirtualButton(controller, 4, (byte)(backPressed ? 1 : 0));
            SDL_JoystickUpdate();
            backPressed = false;
        }
    }
}
