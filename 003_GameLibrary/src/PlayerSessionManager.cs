using GameLibrary.Axe.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework;
using BraveTo.SunBurn;
using System.Collections.Generic;
using XnaVector3 = Microsoft.Xna.Framework.Vector3;
using SynapseVector3 = BraveTo.SunBurn.Framework.Primitives.Vector3;
using GameTime = BraveTo.SunBurn.Framework.Core.GameTime;
using System;

namespace GameLibrary
{
	/// <summary>
	/// Runs the online session: it keeps BaseGameProgram.players keyed by gamertag and exchanges
	/// messages whose first byte is a Message value.
	/// </summary>
	public class PlayerSessionManager
	{
		float posFreqCounter = 0, scoreFreqCounter = 0;
    PacketWriter packetWriter = new PacketWriter();
		PacketReader packetReader = new PacketReader();

		public List<byte> messages = new List<byte>();
		Random random = new Random();
    SendDataOptions defaultSendOptions = SendDataOptions.InOrder;
    SendDataOptions sendOptions = SendDataOptions.InOrder;


		// Request
		List<Request> requests = new List<Request>();
		List<Request> requestsToRemove = new List<Request>();

    SynapseVector3 gunShotEmmitterPos = new SynapseVector3();

		public PlayerSessionManager( bool hosting )
		{
			// If we are acting as the host, this is an easy decision as it hasn't been created yet. 
			// We also get to automatically register "our" player, this way there's only one instance of our player on all devices.
			if ( hosting )
			{
        // The local player is registered before the session exists, so it is already in the
        // dictionary when join events start arriving.
        BaseGameProgram.Instance.players[BaseGameProgram.Instance.player.gamer.Gamertag] = BaseGameProgram.Instance.player;

				// This is where we create a new session.
				CreateSession( );
			}
			else
			{
				Gamer gamer = BaseGameProgram.Instance.player.gamer;
        // A joining machine expects networkSession to exist already and only attaches the
        // handlers.
        BaseGameProgram.Instance.players[gamer.Gamertag] = BaseGameProgram.Instance.player;

				// Keep track of the session events.
        BaseGameProgram.Instance.networkSession.GamerJoined += GamerJoinedEventHandler;
        BaseGameProgram.Instance.networkSession.GamerLeft += GamerLeftEventHandler;
        BaseGameProgram.Instance.networkSession.SessionEnded += SessionEndedEventHandler;
			}
		}
    

		/// <summary>
		/// Starts the loop for the logical flow of this system. 
		/// Each frame of the game, this loop should be hit to make sure every player is up to date.
		/// </summary>
    public void Update( GameTime gameTime )
		{
      if ( BaseGameProgram.Instance.networkSession != null )
			{
				UpdateSession( gameTime );
			}
		}

		private void CreateSession( )
		{
			try
			{
        // Any previous session is ended first. A failing Create is swallowed, which leaves no
        // handlers attached.
        BaseGameProgram.Instance.endSession();
        BaseGameProgram.Instance.networkSession = NetworkSession.Create(NetworkSessionType.PlayerMatch, Constants.MAX_LOCAL_GAMERS, BaseGameProgram.Instance.gamerCount);

        BaseGameProgram.Instance.networkSession.GamerJoined += GamerJoinedEventHandler;
        BaseGameProgram.Instance.networkSession.GamerLeft += GamerLeftEventHandler;
        BaseGameProgram.Instance.networkSession.SessionEnded += SessionEndedEventHandler;
			}
			catch ( Exception )
			{
			}
		}

		private void GamerJoinedEventHandler( object sender, GamerJoinedEventArgs e )
		{
			// Remote gamers get a new Player. A packet read earlier may already have created one,
			// in which case the existing dictionary entry is kept and becomes the gamer's tag.
			if ( !e.Gamer.IsLocal )
			{
        Player player = BaseGameProgram.Instance.CreatePlayer();
        player.gamer = e.Gamer;
        player.LoadContent(BaseGameProgram.Instance.SceneInterface);

        // Store this newly created player in the global dictionary of players.
        if (!BaseGameProgram.Instance.players.ContainsKey(e.Gamer.Gamertag))
        {
          BaseGameProgram.Instance.players[e.Gamer.Gamertag] = player;
        }
        else
        {
          player = BaseGameProgram.Instance.players[e.Gamer.Gamertag];
        }

        // Place the avatar in the gamer's tag. This allows the gamer's avatar to be easily and quickly accessed through our player dictionary.
        e.Gamer.Tag = player;

        if (BaseGameProgram.Instance.mainGameScreen != null)
        {
          BaseGameProgram.Instance.mainGameScreen.notifications.AddNotification(NotifyType.JOIN, e.Gamer.Gamertag);
        }

			}
			else
			{
        // the local player becomes the tag of its own gamer.
        e.Gamer.Tag = BaseGameProgram.Instance.player; // This is happening on the local machine.
			}
		}

		private void GamerLeftEventHandler( object sender, GamerLeftEventArgs e )
		{
      string gamertag = e.Gamer.Gamertag;
      // The local player is never removed from the dictionary.
      if (!gamertag.Equals(BaseGameProgram.Instance.player.gamer.Gamertag))
      {
        if (BaseGameProgram.Instance.players.ContainsKey(gamertag))
        {
          BaseGameProgram.Instance.players.Remove(gamertag);
        }
      }

      if (BaseGameProgram.Instance.mainGameScreen != null) // If we're in a game... This is a stop-gap. The player should be completely removed when leaving the game screen.
      {
        BaseGameProgram.Instance.mainGameScreen.notifications.AddNotification(NotifyType.LEAVE, gamertag);
      }
		}

		private void SessionEndedEventHandler( object sender, NetworkSessionEndedEventArgs e )
		{
      BaseGameProgram.Instance.endSession();

      // The dictionary returns to holding only the local player.
      BaseGameProgram.Instance.players.Clear();
      BaseGameProgram.Instance.players[BaseGameProgram.Instance.player.gamer.Gamertag] = BaseGameProgram.Instance.player;

      // Since the session ended, we need to make sure to notify the host, that the other gamers have left.
      if (BaseGameProgram.Instance.mainGameScreen != null)
      {
        BaseGameProgram.Instance.mainGameScreen.notifications.AddNotification(NotifyType.SESSIONEND, null);
      }
		}

		/// <summary>
		/// Each local gamer should have their packets read.
		/// This function moves the character of each gamer as the packet is read. 
		/// </summary>
		private void ReadIncomingPackets( LocalNetworkGamer gamer )
		{
			// Drains every queued packet each frame. Each packet is handled as one message chosen
			// by its first byte.
			while ( gamer.IsDataAvailable )
			{
				NetworkGamer networkGamer;
				gamer.ReceiveData( packetReader, out networkGamer );

        // Packets from a local gamer are skipped before any byte is read. The next ReceiveData
        // refills the reader.
        if (networkGamer.IsLocal)
        {
          // Throw away.
          continue;
        }

				byte messageType = packetReader.ReadByte( );
				Player player = null; // We temporiarily store the "player". 
				BaseGameProgram.Instance.players.TryGetValue( networkGamer.Gamertag, out player ); // Either Gets the player or is null.

				// If the player is null, this means we can create a new player!
				if ( player == null )
				{
          player = BaseGameProgram.Instance.CreatePlayer();
          player.gamer = networkGamer;
          player.LoadContent(BaseGameProgram.Instance.SceneInterface);

					// Push this player to our list of players.
          BaseGameProgram.Instance.players[networkGamer.Gamertag] = player;
				}

				// A fail message reports the sending gamer as fragged.
				if ( messageType == (byte)Message.FAIL )
				{
          BaseGameProgram.Instance.mainGameScreen.notifications.AddNotification(NotifyType.FRAG, networkGamer.Gamertag);
				}
				if ( messageType == (byte)Message.REQUEST_AVATAR )
				{
					requests.Add( new AvatarRequest( RequestType.Avatar, networkGamer) );
				}
				if ( messageType == (byte)Message.RESPONSE_AVATAR )
				{
					readPlayerInfo( player );
				}
				if ( messageType == (byte)Message.SCORE )
				{
				}
        if (messageType == (byte)Message.GUNSHOT_ANIMATION)
        {
          // The gunshot layout is int X, int Z, float, float, matching the writer in
          // UpdateSession. The position arrives as whole units.
          gunShotEmmitterPos.X = packetReader.ReadInt32();
          gunShotEmmitterPos.Z = packetReader.ReadInt32();

          float velocityX = packetReader.ReadSingle();
          float velocityZ =  packetReader.ReadSingle();

          Projectile projectile = new Projectile();
          projectile.Create( gunShotEmmitterPos.X, gunShotEmmitterPos.Z, velocityX, velocityZ);
          BaseGameProgram.Instance.mainGameScreen.projectileManager.Add(projectile);
          AudioManager.Play3d( BaseGameProgram.Instance.player.Position, gunShotEmmitterPos, GameAudio.Pistol );
        }

				// Standard message.
				if ( messageType == (byte)Message.STANDARD )
				{
					// Reads must mirror the write order in UpdateSession: yaw, position, velocity,
					// animation byte, item byte.
					player.Yaw = packetReader.ReadSingle( );

          XnaVector3 pos = packetReader.ReadVector3();
          player.Position.X = pos.X;
          player.Position.Y = pos.Y;
          player.Position.Z = pos.Z;

          XnaVector3 vel = packetReader.ReadVector3();
          player.Velocity.X = vel.X;
          player.Velocity.Y = vel.Y;
          player.Velocity.Z = vel.Z;

          AnimationType animationtoconsider = (AnimationType)packetReader.ReadByte();
          player.currentItem = (ItemTypes)packetReader.ReadByte();

          // Walking becomes Idle when there is no horizontal velocity and RunningGeneric
          // otherwise. Both punches map to Punch. Faint marks the player fragged. Any other value
          // becomes SwingGeneric. Faint and Slam restart only when the animation changes to them.
          if ( animationtoconsider == AnimationType.FistsWalking || animationtoconsider == AnimationType.MeleeWalking )
					{
            if (vel.X == 0 && vel.Z == 0)
            {
              animationtoconsider = AnimationType.Idle;
            }
            else
            {
              animationtoconsider = AnimationType.RunningGeneric;
            }
					}

          else if ( animationtoconsider == AnimationType.PunchLeft || animationtoconsider == AnimationType.PunchRight)
          {
            animationtoconsider = AnimationType.Punch;
          }

          else if (animationtoconsider == AnimationType.Shoot)
          {
            animationtoconsider = AnimationType.Shoot;
          }
          else if ( animationtoconsider == AnimationType.Faint )
          {
            player.fragged = true;
            if (player.currentAnimationType != AnimationType.Faint)
              player.uninteruptableAnimations[(int)UninteruptableAnimation.Faint].Reset();
          }
          else
          {
            animationtoconsider = AnimationType.SwingGeneric;
            if (player.currentAnimationType != AnimationType.SwingGeneric)
              player.uninteruptableAnimations[(int)UninteruptableAnimation.Slam].Reset();
          }

          // The animation is only switched on a change, so a looping animation is not restarted by
          // every packet.
          if (player.currentAnimationType != animationtoconsider)
          {
            player.PlayAnimation( animationtoconsider );
          }

					player.packetThisFrame = true;
				}
			}
		}

    private void readPlayerInfo(Player player)
    {
      System.Diagnostics.Debug.WriteLine("Avatar readPlayerInfo starts");
      // All 1021 bytes are always consumed so the reader stays aligned. The avatar is rebuilt only
      // when it is missing or invalid.
      if ((player.avatarDescription == null || player.avatarRenderer == null) || !player.avatarDescription.IsValid)
      {
        player.avatarDescription = new AvatarDescription(packetReader.ReadBytes(Constants.AVATAR_DESCRIPTION_LENGTH));
        player.avatarRenderer = new AvatarRenderer(player.avatarDescription);
        System.Diagnostics.Debug.WriteLine("Avatar readPlayerInfo complete");
      }
      else
      {
        packetReader.ReadBytes(Constants.AVATAR_DESCRIPTION_LENGTH);
      }
    }



		private void UpdateSession( GameTime gameTime )
		{
			if ( BaseGameProgram.Instance.networkSession != null )
			{
				// These counters accumulate elapsed milliseconds between sends.
				posFreqCounter += gameTime.ElapsedGameTime.Milliseconds;
				scoreFreqCounter += gameTime.ElapsedGameTime.Milliseconds;

				foreach ( LocalNetworkGamer gamer in BaseGameProgram.Instance.networkSession.LocalGamers )
				{
					ReadIncomingPackets( gamer );

					// The timer is reset by the first local gamer past the threshold, so later
					// local gamers in the same tick read packets but do not send. Every send
					// carries the main player's state.
					if ( posFreqCounter > Constants.POSITION_SEND_FREQ ) // 100= 0.1s 
					{   
						// we restart the position timer.
						posFreqCounter = 0;
            packetWriter.Write((byte)Message.STANDARD);
						packetWriter.Write( BaseGameProgram.Instance.player.Yaw );

            SynapseVector3 pos = BaseGameProgram.Instance.player.Position;
            SynapseVector3 vel = BaseGameProgram.Instance.player.Velocity;

            packetWriter.Write(new Vector3(pos.X, pos.Y, pos.Z));
            packetWriter.Write(new Vector3(vel.X, vel.Y, vel.Z));

            packetWriter.Write((byte)BaseGameProgram.Instance.player.currentAnimationType);
            packetWriter.Write((byte)BaseGameProgram.Instance.player.currentItem);


						gamer.SendData( packetWriter, sendOptions );

						// Write who's hot and who's not.
						foreach ( Request request in requests )
						{
							request.writeResponse( gamer, packetWriter );
						}
            checkRequestAvatar(gamer);

						// We need to write information from received events.
            checkMessages(gamer);

            if (BaseGameProgram.Instance.player.firedNetworkFlag)
            {
              BaseGameProgram.Instance.player.firedNetworkFlag = false;

              // The shot goes out as a packet of its own.
              packetWriter.Write((byte)Message.GUNSHOT_ANIMATION);
              packetWriter.Write((int)BaseGameProgram.Instance.player.Position.X);
              packetWriter.Write((int)BaseGameProgram.Instance.player.Position.Z);

              packetWriter.Write(BaseGameProgram.Instance.player.cameraLookatRef.X);
              packetWriter.Write(BaseGameProgram.Instance.player.cameraLookatRef.Y);
              gamer.SendData(packetWriter, sendOptions);
            }

            // Any change to sendOptions lasts for one send tick only.
            sendOptions = defaultSendOptions;
						checkAndRemoveRequests( );  
					}
				}
			}
		}



		public void checkRequestAvatar( LocalNetworkGamer gamer )
		{
			foreach ( Player player in BaseGameProgram.Instance.players.Values )
			{
				// avatarRequested limits this to one request per player. The request is sent
				// reliably and in order so it is not lost.
				if ( player.avatarDescription == null && !player.avatarRequested )
				{
					packetWriter.Write( (byte)Message.REQUEST_AVATAR );
					gamer.SendData( packetWriter, SendDataOptions.ReliableInOrder );
					player.avatarRequested = true;
          System.Diagnostics.Debug.WriteLine("Avatar checkRequestAvatar completed");
				}
			}
		}

		public void checkAndRemoveRequests( )
		{
			// Removal is done in a second pass because removing while indexing forward would skip
			// the element after each removal.
			requestsToRemove.Clear( );

			for ( int i = 0; i < requests.Count; i++ )
			{
				if ( requests[i].RequestReponseComplete )
				{
					requestsToRemove.Add( requests[i] );
				}
			}
			for ( int i = 0; i < requestsToRemove.Count; i++ )
			{
				requests.Remove( requestsToRemove[i] );
			}
		}

		public void checkMessages( LocalNetworkGamer gamer )
		{
			// Only FAIL entries are sent, one packet each, but the list is cleared of all types.
			if ( messages.Count > 0 )
			{
				foreach ( byte type in messages )
				{
					if ( type == (byte)Message.FAIL )
					{
						packetWriter.Write( (byte)Message.FAIL );
						gamer.SendData( packetWriter, sendOptions );
					}
				}
			}
			messages.Clear( );
		}
	}
}
