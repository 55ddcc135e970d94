using System.Collections.Generic;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Primitives;
using Microsoft.Xna.Framework.Net;

namespace GameLibrary
{
    /// <summary>
    /// Lists the open sessions found when the screen loads, one row per host. Up and down move
    /// through the list, Ok joins the selected session and starts the online game, Back leaves.
    /// </summary>
    class JoinGameScreen : UIScreen
    {
        private ListSelect sessionList = new ListSelect(400, new Vector2(440, 310));
        private AvailableNetworkSessionCollection availableSessions;

        public override void LoadContent()
        {
            sessionList.LoadContent();

            availableSessions = NetworkSession.Find(NetworkSessionType.PlayerMatch, Constants.MAX_LOCAL_GAMERS, null);

            // Rows are built in the order the sessions were found, so a row's index is its
            // session's index.
            List<ListItem> items = new List<ListItem>();
            foreach (AvailableNetworkSession session in availableSessions)
            {
                ListItem item = new ListItem();
                item.Name = session.HostGamertag + " (" + session.CurrentGamerCount + ")";
                items.Add(item);
            }
            sessionList.Items = items;
        }

        public override void HandleInput()
        {
            // The selected session is the top row, so down moves toward the end of the list.
            if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.CursorDown))
            {
                sessionList.NextItem(TransitionDirection.Up);
            }
            if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.CursorUp))
            {
                sessionList.NextItem(TransitionDirection.Down);
            }

            if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.Ok))
            {
                ListItem selected = sessionList.CurrentItem();
                if (selected != null)
                {
                    AvailableNetworkSession session = availableSessions[sessionList.Items.IndexOf(selected)];
                    BaseGameProgram.Instance.networkSession = NetworkSession.Join(session);
                    BaseGameProgram.Instance.StartOnlineGame(false);
                }
            }
            else if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.Back))
            {
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            sessionList.Draw(gameTime);
        }
    }
}
