using System.Collections.Generic;
using System;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Content;
using GameLibrary.Axe;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Framework.Models;
using BraveTo.SunBurn.Engine.Rendering;
using BraveTo.SunBurn.Framework.Graphics.Effects;

namespace GameLibrary
{
    public class ZombieManager
    {
        //bounds for spawning and destroying zombies
        BoundingBox innerBounds = new BoundingBox(new Vector3(-80, -80, -80), new Vector3(80, 80, 80));
        BoundingBox outerBounds = new BoundingBox(new Vector3(-150, -150, -150), new Vector3(150, 150, 150));
        BoundingBox farOuterBounds = new BoundingBox(new Vector3(-220, -220, -220), new Vector3(220, 220, 220));

        //list of zombies in play
        public List<Zombie> zombies = new List<Zombie>();

        //list of zombies that need to be removed
        public List<Zombie> zombiesToRemove = new List<Zombie>();

        //our zombie blank zombies to clone
        Zombie zombieReference;

        //list of blank zombies that we use for cloning. these zombies will never get updated or drawn
        public List<Zombie> zombieReferenceList = new List<Zombie>();

        //Tween to see how often our game spawns zombies
        Tween spawnTween = new Tween(0, 1, 20);

        //a tween to hold off a couple of frames when the game is first loaded
        Tween initialWaitTween = new Tween(0, 1, 80);

        //i instance of Random
        static Random rnd = new Random();

        //bounds for where the zombies spawn
        static Vector3 min = new Vector3(-0.5f, 0, -0.5f);
        static Vector3 max = new Vector3(0.5f, 1, 0.5f);

        //the scene interface as loaded from BaseGameProgram
        SceneInterface sceneInterface;

        //bounds for checking if the spawnPoint collides with anything
        BoundingBox spawnCheckBounds = new BoundingBox();

        //a list of meshes that collide with spawnCheckBounds
        List<RenderableMesh> collisionMeshes = new List<RenderableMesh>();

        /// <summary>
        /// sets up all of our cloned zombies with textures
        /// </summary>
        /// <param name="sceneInterface"></param>
        public void Initialize(SceneInterface sceneInterface)
        {
            this.sceneInterface = sceneInterface;

            //Zombie to clone as loaded from Zombie class
            zombieReference = new ZombieLoader();
            // The loader's content must exist before the clones below, because each one receives
            // it in LoadClone.
            zombieReference.LoadContent(sceneInterface);
            zombieReferenceList.Add(zombieReference);

            // ZombieClone 1
            ZombieClone zombieReference1 = new ZombieClone();
            zombieReference1.ID = 1;
            zombieReference1.LoadClone(sceneInterface, "Characters/Male2/zombie2", zombieReference);
            zombieReferenceList.Add(zombieReference1);

            //ZombieClone 2
            ZombieClone zombieReference2 = new ZombieClone();
            zombieReference2.ID = 2;
            zombieReference2.LoadClone(sceneInterface, "Characters/Male2/zombie2", zombieReference);
            // Clones that share a model differ only in the textures swapped here, by mesh name.
            setMeshTexture(zombieReference2, "python_template-jacket", "Characters/ExtraTextures/jacket01_red_diffuse");
            setMeshTexture(zombieReference2, "python_template-jeans01", "Characters/ExtraTextures/jeans_basic_muddy_diffuse");
            zombieReferenceList.Add(zombieReference2);

            //ZombieClone 3
            ZombieClone zombieReference3 = new ZombieClone();
            zombieReference3.ID = 3;
            zombieReference3.LoadClone(sceneInterface, "Characters/Male3/zombie3", zombieReference);
            zombieReferenceList.Add(zombieReference3);

            //ZombieClone 4
            ZombieClone zombieReference4 = new ZombieClone();
            zombieReference4.ID = 4;
            zombieReference4.LoadClone(sceneInterface, "Characters/Female1/zombie3_female", zombieReference);
            zombieReferenceList.Add(zombieReference4);

            //ZombieClone 5
            ZombieClone zombieReference5 = new ZombieClone();
            zombieReference5.ID = 5;
            zombieReference5.LoadClone(sceneInterface, "Characters/Female1/zombie4_female", zombieReference);
            setMeshTexture(zombieReference5, "python_template-tshirt_short", "Characters/ExtraTextures/tshirt_texture_purple");
            setMeshTexture(zombieReference5, "python_template-fhair01", "Characters/ExtraTextures/diffuse_braids");
            zombieReferenceList.Add(zombieReference5);

            //ZombieClone 6
            ZombieClone zombieReference6 = new ZombieClone();
            zombieReference6.ID = 6;
            zombieReference6.LoadClone(sceneInterface, "Characters/Female1/zombie4_female", zombieReference);
            setMeshTexture(zombieReference6, "python_template-tshirt_short", "Characters/ExtraTextures/tshirt_texture_pink");
            setMeshTexture(zombieReference6, "python_template-fhair01", "Characters/ExtraTextures/diffuse_blond");
            zombieReferenceList.Add(zombieReference6);

            // Entries 7 to 13 and 14 to 20 each repeat the looks of 1 to 6, plus one more plain
            // zombie2. With the loader that gives a pool of 21 entries.
            ZombieClone zombieReference7 = new ZombieClone();
            zombieReference7.ID = 7;
            zombieReference7.LoadClone(sceneInterface, "Characters/Male2/zombie2", zombieReference);
            zombieReferenceList.Add(zombieReference7);

            ZombieClone zombieReference8 = new ZombieClone();
            zombieReference8.ID = 8;
            zombieReference8.LoadClone(sceneInterface, "Characters/Male2/zombie2", zombieReference);
            zombieReferenceList.Add(zombieReference8);

            ZombieClone zombieReference9 = new ZombieClone();
            zombieReference9.ID = 9;
            zombieReference9.LoadClone(sceneInterface, "Characters/Male2/zombie2", zombieReference);
            setMeshTexture(zombieReference9, "python_template-jacket", "Characters/ExtraTextures/jacket01_red_diffuse");
            setMeshTexture(zombieReference9, "python_template-jeans01", "Characters/ExtraTextures/jeans_basic_muddy_diffuse");
            zombieReferenceList.Add(zombieReference9);

            ZombieClone zombieReference10 = new ZombieClone();
            zombieReference10.ID = 10;
            zombieReference10.LoadClone(sceneInterface, "Characters/Male3/zombie3", zombieReference);
            zombieReferenceList.Add(zombieReference10);

            ZombieClone zombieReference11 = new ZombieClone();
            zombieReference11.ID = 11;
            zombieReference11.LoadClone(sceneInterface, "Characters/Female1/zombie3_female", zombieReference);
            zombieReferenceList.Add(zombieReference11);

            ZombieClone zombieReference12 = new ZombieClone();
            zombieReference12.ID = 12;
            zombieReference12.LoadClone(sceneInterface, "Characters/Female1/zombie4_female", zombieReference);
            setMeshTexture(zombieReference12, "python_template-tshirt_short", "Characters/ExtraTextures/tshirt_texture_purple");
            setMeshTexture(zombieReference12, "python_template-fhair01", "Characters/ExtraTextures/diffuse_braids");
            zombieReferenceList.Add(zombieReference12);

            ZombieClone zombieReference13 = new ZombieClone();
            zombieReference13.ID = 13;
            zombieReference13.LoadClone(sceneInterface, "Characters/Female1/zombie4_female", zombieReference);
            setMeshTexture(zombieReference13, "python_template-tshirt_short", "Characters/ExtraTextures/tshirt_texture_pink");
            setMeshTexture(zombieReference13, "python_template-fhair01", "Characters/ExtraTextures/diffuse_blond");
            zombieReferenceList.Add(zombieReference13);

            ZombieClone zombieReference14 = new ZombieClone();
            zombieReference14.ID = 14;
            zombieReference14.LoadClone(sceneInterface, "Characters/Male2/zombie2", zombieReference);
            zombieReferenceList.Add(zombieReference14);

            ZombieClone zombieReference15 = new ZombieClone();
            zombieReference15.ID = 15;
            zombieReference15.LoadClone(sceneInterface, "Characters/Male2/zombie2", zombieReference);
            zombieReferenceList.Add(zombieReference15);

            ZombieClone zombieReference16 = new ZombieClone();
            zombieReference16.ID = 16;
            zombieReference16.LoadClone(sceneInterface, "Characters/Male2/zombie2", zombieReference);
            setMeshTexture(zombieReference16, "python_template-jacket", "Characters/ExtraTextures/jacket01_red_diffuse");
            setMeshTexture(zombieReference16, "python_template-jeans01", "Characters/ExtraTextures/jeans_basic_muddy_diffuse");
            zombieReferenceList.Add(zombieReference16);

            ZombieClone zombieReference17 = new ZombieClone();
            zombieReference17.ID = 17;
            zombieReference17.LoadClone(sceneInterface, "Characters/Male3/zombie3", zombieReference);
            zombieReferenceList.Add(zombieReference17);

            ZombieClone zombieReference18 = new ZombieClone();
            zombieReference18.ID = 18;
            zombieReference18.LoadClone(sceneInterface, "Characters/Female1/zombie3_female", zombieReference);
            zombieReferenceList.Add(zombieReference18);

            ZombieClone zombieReference19 = new ZombieClone();
            zombieReference19.ID = 19;
            zombieReference19.LoadClone(sceneInterface, "Characters/Female1/zombie4_female", zombieReference);
            setMeshTexture(zombieReference19, "python_template-tshirt_short", "Characters/ExtraTextures/tshirt_texture_purple");
            setMeshTexture(zombieReference19, "python_template-fhair01", "Characters/ExtraTextures/diffuse_braids");
            zombieReferenceList.Add(zombieReference19);

            ZombieClone zombieReference20 = new ZombieClone();
            zombieReference20.ID = 20;
            zombieReference20.LoadClone(sceneInterface, "Characters/Female1/zombie4_female", zombieReference);
            setMeshTexture(zombieReference20, "python_template-tshirt_short", "Characters/ExtraTextures/tshirt_texture_pink");
            setMeshTexture(zombieReference20, "python_template-fhair01", "Characters/ExtraTextures/diffuse_blond");
            zombieReferenceList.Add(zombieReference20);

            // Every pool entry, the loader at index 0 included, starts inactive so
            // getNextFreeZombie can hand any of them out.
            for (int i = 0; i < zombieReferenceList.Count; i++)
            {
                zombieReferenceList[i].isActive = false;
            }
        }

        /// <summary>
        /// clears the zombies list. this is done between playthroughs so they are no zombies when the player returns to the menu
        /// </summary>
        public void Reset()
        {
            initialWaitTween.Reset();
            for (int i = 0; i < zombies.Count; i++)
            {
                zombies[i].isActive = false;
            }
            zombies.Clear();
        }

        /// <summary>
        /// update all zombie in the zombies list
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="view"></param>
        public virtual void Update(GameTime gameTime, Matrix view)
        {
            for (int i = 0; i < zombies.Count; i++)
            {
                zombies[i].Update(gameTime, view);
                // A dead zombie stays in the list, still updated and drawn, until its dieTween
                // finishes. Only then is it returned to the pool by clearing isActive.
                if (zombies[i].isDead && zombies[i].dieTween.IsComplete())
                {
                    zombies[i].isActive = false;
                    zombiesToRemove.Add(zombies[i]);
                }
            }

            //remove all zombie that need removing this frame
            for (int i = 0; i < zombiesToRemove.Count; i++)
            {
                // This is done outside the update loop, since removing by index while iterating
                // would skip the zombie after each removed one.
                zombies.Remove(zombiesToRemove[i]);
            }

            //clear the list for next frame.
            zombiesToRemove.Clear();

            //if everything is loaded, check if we need to spawn more zombies
            initialWaitTween.Update(gameTime);
            // Spawning starts only after initialWaitTween completes; Reset restarts that wait for
            // each playthrough.
            if (initialWaitTween.IsComplete())
            {
                spawnCheck(gameTime);
            }

        }

        /// <summary>
        /// draw any zombie in the zombies list
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="view"></param>
        /// <param name="projection"></param>
        public virtual void Draw(GameTime gameTime, Matrix view, Matrix projection)
        {
            for (int i = 0; i < zombies.Count; i++)
            {
                zombies[i].Draw(gameTime, view, projection);
            }
        }

        /// <summary>
        /// checks to see if it is time to spawn a new zombie and, if so, tries to spawn the next free one
        /// </summary>
        /// <param name="gameTime"></param>
        public void spawnCheck(GameTime gameTime)
        {
            // One spawn attempt is made each time spawnTween completes. The update that finds it
            // complete resets it instead of advancing it.
            if(!spawnTween.IsComplete())
            {
                //increase the spawn tween
                spawnTween.Update(gameTime);
            }
            else
            {
                //reset the spawn tween
                spawnTween.Reset();

                //get the next zombie to spawn, as long as it is not null
                Zombie zomb = getNextFreeZombie();
                if (zomb != null)
                {
                    //set the position of the zombie for the first cloen
                    Vector3 controllingPlayerPos = BaseGameProgram.Instance.player.Position;

                    createSpawnPosition(zomb, controllingPlayerPos);

                    // The first candidate plus up to four retries gives at most five collision
                    // checks per spawn cycle. If all of them collide, the zombie stays out of the
                    // zombies list and the next attempt waits for spawnTween to complete again.
                    int count = 0;
                    bool spawned = false;
                    //loop this for as many as 5 times if a position is available and the zombie can spawn
                    while(!spawned && count < 5)
                    {
                        if (!IsCollidingWithMeshes(zomb.Position))
                        {
                            zomb.Init();
                            zombies.Add(zomb);
                            spawned = true;
                            break;
                        }
                        createSpawnPosition(zomb, controllingPlayerPos);
                        count++;
                    }
                }
            }
        }

        /// <summary>
        /// sets the position of the zombie based on the controllingPlayerPosition;
        /// </summary>
        /// <param name="zombie"></param>
        /// <param name="controllingPlayerPos"></param>
        public void createSpawnPosition(Zombie zombie, Vector3 controllingPlayerPos)
        {
            // Random.Next excludes its upper bound, so each offset is a whole number from -45 to
            // 44 around the truncated player coordinate. A player X of 10.7 gives X from -35 to
            // 54, and -10.7 truncates to -10. Y is not set here and keeps its previous value.
            zombie.Position.X = rnd.Next((int)controllingPlayerPos.X - 45, (int)controllingPlayerPos.X + 45);
            zombie.Position.Z = rnd.Next((int)controllingPlayerPos.Z - 45, (int)controllingPlayerPos.Z + 45);
        }

        /// <summary>
        /// checks if the position is colliding with any meshes in the environment
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool IsCollidingWithMeshes(Vector3 position)
        {
            // The test box is one unit wide and deep, centred on position, and one unit tall from
            // position upward. Position (5, 0, 3) tests (4.5, 0, 2.5) to (5.5, 1, 3.5).
            spawnCheckBounds.Min = position + min;
            spawnCheckBounds.Max = position + max;
            // The list and box are reused between calls, so the list is cleared first to keep
            // earlier results from counting.
            collisionMeshes.Clear();
            sceneInterface.ObjectManager.Find(collisionMeshes, spawnCheckBounds, ObjectFilter.All);
            // Any object found with ObjectFilter.All rejects the spot, not only level geometry.
            return collisionMeshes.Count > 0;
        }

        /// <summary>
        /// returns the next non-active zombie, or null if it doesnt find one
        /// </summary>
        /// <returns></returns>
        public Zombie getNextFreeZombie()
        {
            // Scans from index 0, so lower entries are handed out first. Returns null when every
            // entry is active, which makes spawnCheck skip that cycle.
            for (int i = 0; i < zombieReferenceList.Count; i++)
            {
                if (zombieReferenceList[i].isActive == false)
                    return zombieReferenceList[i];
            }
            return null;
        }



        /// <summary>
        /// Replaces the texture on every part of the named mesh in this clone's model. The effect
        /// of each part is used as a DefaultEffect.
        /// </summary>
        public void setMeshTexture(ZombieClone clone, string meshName, string assetName)
        {
            //get the mesh by name
            ModelMesh mesh = findMesh(clone.model, meshName);

            //loop through each mesh part associated with clone mesh
            foreach (ModelMeshPart meshPart in mesh.MeshParts)
            {
                DefaultEffect de = meshPart.Effect as DefaultEffect;
                de.Texture = BaseGameProgram.Instance.ContentDatabase.Load<Texture2D>(assetName);
            }
        }

        /// <summary>
        /// Matches the name exactly and case-sensitively and returns the first match, or null when
        /// no mesh has that name.
        /// </summary>
        public ModelMesh findMesh(Model model, string name)
        {
            foreach (ModelMesh msh in model.Meshes)
            {
                if (msh.Name.Equals(name))
                {
                    return msh;
                }
            }
            return null;
        }
    }
}
