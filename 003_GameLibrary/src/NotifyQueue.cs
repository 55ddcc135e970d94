/*
 * Shows on-screen notices one after another. AddNotification takes a Notification from a pool,
 * resets it, builds its message and appends it to the list. Update advances only the head of the
 * list, so notices run in the order they were added, and it drops completed ones in a separate
 * pass. Draw renders every notice still in the list, each with an outline pass followed by a fill
 * pass, inside a sprite batch owned by this queue.
 */
using System.Collections.Generic;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Primitives;

using GameLibrary.Axe;
namespace GameLibrary
{
    /// <summary>
    /// Queue of notifications shown on screen.
    /// </summary>
    public class NotifyQueue
    {
        public static string searchWeapons = " Search for weapons!";
        public static string join = " has joined!";
        public static string leave = " has left.";
        public static string frag = " has fallen!";
        public static string sessionEnd = "Session ended by Host!";

        private SpriteBatch spriteBatch;

        public List<Notification> notifications = new List<Notification>();
        public List<Notification> notificationsToRemove = new List<Notification>();

        /// <summary>
        /// A pool of Notification objects that starts from a 20-slot array, with
        /// Notification.Create as its factory.
        /// </summary>
        public Pool<Notification> notificationPool = new Pool<Notification>(new Notification[20], new Factory<Notification>(Notification.Create));

        #region Constructor
        public NotifyQueue()
        {
            spriteBatch = new SpriteBatch();

        }
        #endregion
        #region Update and Draw
        public void Update(GameTime gameTime)
        {
            // Only the first notice advances, and the others wait until it completes. The count
            // check keeps an empty list from indexing out of range.
            if(notifications.Count > 0)
            notifications[0].Update(gameTime);
            // Completed notices are collected first and removed afterwards, because removing
            // inside this loop would shift the indices it is walking.
            for (int i = 0; i < notifications.Count; i++)
            {
                if (notifications[i].IsCompleted())
                    notificationsToRemove.Add(notifications[i]);
            }
            for (int i = 0; i < notificationsToRemove.Count; i++)
            {
                notifications.Remove(notificationsToRemove[i]);
            }
            // Clearing the list stops the next frame from trying to remove the same notices again.
            notificationsToRemove.Clear();
        }

        public void Draw(GameTime gameTime)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred,BlendState.NonPremultiplied);
            for (int i = 0; i < notifications.Count; i++)
            {
                // The outline and the fill share the same position and 1.2 scale so that the two
                // layers line up; the fill is drawn second so it sits on top.
                Fonts.DrawCenteredTextOutline(spriteBatch, Fonts.Orion18, notifications[i].message.ToString(), notifications[i].Position, notifications[i].outline,1.2f,1.5f);
                Fonts.DrawCenteredText(spriteBatch, Fonts.Orion18, notifications[i].message.ToString(), notifications[i].Position, notifications[i].color, 1.2f);
            }
            spriteBatch.End();
        }
        #endregion
        #region Add Notification
        /// <summary>
        /// Adds a notification to the list.
        /// </summary>
        /// <param name="type">Type of notification</param>
        /// <param name="gamerTag">GamerTag if any</param>
        public void AddNotification(NotifyType type, string gamerTag)
        {
            Notification notify = notificationPool.alloc();
            // A pooled object can still hold state from its last use, so it is reset before the
            // message is built.
            notify.Reset();
            switch (type)
            {
                case NotifyType.JOIN:
                    // Setting Length to 0 empties the reused StringBuilder before appending. For
                    // example, tag "P1" with JOIN gives "P1 has joined!".
                    notify.message.Length = 0;
                    notify.message.Append(gamerTag);
                    notify.message.Append(NotifyQueue.join);
                    break;
                case NotifyType.LEAVE:
                    notify.message.Length = 0;
                    notify.message.Append(gamerTag);
                    notify.message.Append(NotifyQueue.leave);
                    break;
                // The session-end and weapon-search messages ignore gamerTag.
                case NotifyType.SESSIONEND:
                    notify.message.Length = 0;
                    notify.message.Append(NotifyQueue.sessionEnd);
                    break;
                case NotifyType.SEARCHWEAPONS:
                    notify.message.Length = 0;
                    notify.message.Append(NotifyQueue.searchWeapons);
                    break;
                case NotifyType.FRAG:
                    notify.message.Length = 0;
                    notify.message.Append(gamerTag);
                    notify.message.Append(NotifyQueue.frag);
                    break;
                // Other types are still queued, with an empty message.
                default:
                    notify.message.Length = 0;
                    break;
            }
            // The new notice goes to the tail, so it waits until every notice already pending has
            // completed.
            notifications.Add(notify);

        }
        #endregion
    }
}
