// GamePlayScene and CharSelectorScene, and the climbing game's resources (blank placeholder art).
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Host
{
    public static partial class Scenes
    {
        // Every clip SfxModule loads by name.
        const string SoundNames = "HammerHitSpikes appearance1 avalanche avalancheStart axeHitsStone babyCry babyCryLong babyHammerHitStone bodyHitIce2 bodyHitIceDog bodyHitSpikes2 bodyHitStone bodyHitStoneDog bootsHitStone2 bullHitIce bullHitStone bullMoo bullMoooo buttonDown buttonUp cageHit catCry2 catOugh cavemanHoller chainHitIce charOugh click clownHammer clownHammerHitStone2 clownHit clownLaugh cryManLong diverLandsStone diverOugh diverScream dogFalling dogOugh dogPanting eagleHitAndCry eagleHitBody feetsHitIce2 feetsHitStone fiu flame1 gameStart gemCollected gemCollected2 ghostHammerStone ghostLanding1 ghostLanding2 ghostLongCry ghostOugh guitarStone hammerFiu hammermanChanIce hammermanChanStone hammermanOugh hammermanScream hitGift hitIce hitIce2 hitIceBaby hitIceHammer hitIcicleHammer hitStone iceBreaks3 iceBreaks4 iceHitWood icicleDestroy interfaceBlink intoCave letterTaken manUgh monsterCry musicIcicle oldManHoller oldWomanLaughCry oldWomanOugh oldWomanStone oldmanCry pawsHitIce2 pawsHitStone penguinCry penguinOugh pickGem pigIce pigOugh pigScream pigStone pirateHitStone pirateLandsIce pirateLandsStone presidentHm1 presidentHm2 presidentScream revealCharacter rickOugh rickScream rockstarFall rockstarHitIce rockstarLandsStone sausageHitStone scream0 screamVolcano shoesHitIce shoesHitStone skeletonCry skeletonIce skeletonLegIce skeletonLegStone skeletonOugh skeletonStone spacemanHammerIce spacemanOugh spacemanScream spacemanStone stoneHitStone stonesFall0 stonesFall1 stonesFall2 won woodHitIce2 woodHitStone";

        /// <summary>
        /// Every clip name gets a blank clip, so loading any of them by name finds a resource; the
        /// prefabs are registered as factories that build a fresh object each time one is asked
        /// for.
        /// </summary>
        static void RegisterGameResources()
        {
            foreach (var n in SoundNames.Split(' ')) EngineHost.RegisterResource(n, Build.BlankClip(n));
            // A single object carries GlobalManager, SfxModule and Purchaser together.
            EngineHost.RegisterPrefab("GlobalManager", () => Build.Obj("GlobalManager", null, typeof(GlobalManager), typeof(SfxModule), typeof(Purchaser)));
            // One prefab per character, named CharModel0 up to CharModel(N-1), where N comes from
            // CharacterPicker.TotalCharsAmount().
            for (int i = 0; i < CharacterPicker.TotalCharsAmount(); i++)
            {
                // A for-loop variable is shared by all of its iterations, so without this copy
                // every factory would read the final i; with three characters, all three would
                // build "CharModel3".
                int n = i;
                EngineHost.RegisterPrefab("CharModel" + n, () => CharModel("CharModel" + n));
            }
            // StartFlag gets only the trigger collider and label; FinishFlag and PandaCage both
            // carry the FinishFlag script.
            EngineHost.RegisterPrefab("StartFlag", () => Flag("StartFlag", null));
            EngineHost.RegisterPrefab("FinishFlag", () => Flag("FinishFlag", typeof(FinishFlag)));
            EngineHost.RegisterPrefab("PandaCage", () => Flag("PandaCage", typeof(FinishFlag)));
            foreach (var n in new[] { "DangerTable", "AvalancheTable", "IceRock" }) EngineHost.RegisterPrefab(n, () => Build.Obj(n, null, typeof(MeshRenderer), typeof(Animator)));
            foreach (var n in new[] { "IceSpike", "IceDoubleSpike" })
                EngineHost.RegisterPrefab(n, () => { var s = Build.Obj(n, null, typeof(Animator)); Build.Obj("Column", Build.Obj("Base", s.transform).transform, typeof(MeshRenderer)); return s; });
            EngineHost.RegisterPrefab("BrokenIcicle", () => Build.Obj("BrokenIcicle", null, typeof(Icicle), typeof(BoxCollider2D), typeof(Animator)));
        }

        static GameObject Flag(string name, Type component)
        {
            // The collider is made a trigger, so touching a flag arrives as a trigger message and
            // not as a collision.
            var f = Build.Obj(name, null, typeof(BoxCollider2D));
            f.GetComponent<BoxCollider2D>().isTrigger = true;
            if (component != null) f.AddComponent(component);
            Build.Obj("Label", f.transform, typeof(TextMesh), typeof(MeshRenderer));
            return f;
        }

        static GameObject CharModel(string name)
        {
            // Builds the parts that CharacterModel's fields point at: two arms each with a "Hand"
            // child, a handle with Stick and StickMesh below it, and an axe.
            var m = Build.Obj(name, null, typeof(Animator), typeof(CharacterModel), typeof(AudioSource), typeof(MeshRenderer));
            var model = m.GetComponent<CharacterModel>();
            model.armLeft = Build.Obj("ArmLeft", m.transform, typeof(MeshRenderer));
            Build.Obj("Hand", model.armLeft.transform);
            model.armRight = Build.Obj("ArmRight", m.transform, typeof(MeshRenderer));
            Build.Obj("Hand", model.armRight.transform);
            model.handle = Build.Obj("Handle", m.transform, typeof(Handle));
            Build.Obj("StickMesh", Build.Obj("Stick", model.handle.transform).transform, typeof(MeshRenderer), typeof(MeshFilter));
            model.axe = Build.Obj("Axe", m.transform, typeof(MeshRenderer));
            return m;
        }

        // A terrain piece: a 12-point outline 8 units high whose first half runs down the climbing face.
        static GameObject Piece(string name, Transform packet, TerrainType type, params string[] markers)
        {
            var p = Build.Obj(name, packet, typeof(PolygonCollider2D), typeof(MeshRenderer), typeof(MeshFilter), typeof(TerrainPiece));
            // The back edge at x = -3 closes the outline, so each piece is 3 units deep, and
            // pieces stacked 8 units apart meet edge to edge.
            p.GetComponent<PolygonCollider2D>().points = new[] { new Vector2(0, 8), new Vector2(0.5f, 6.5f), new Vector2(0, 5), new Vector2(0.6f, 3), new Vector2(0.2f, 1.5f), new Vector2(0, 0),
                new Vector2(-3, 0), new Vector2(-3, 1.6f), new Vector2(-3, 3.2f), new Vector2(-3, 4.8f), new Vector2(-3, 6.4f), new Vector2(-3, 8) };
            var piece = p.GetComponent<TerrainPiece>();
            piece.type = type;
            // All seven slots are filled with blank materials, so no index from 0 to 6 is ever
            // null.
            piece.materials = new Material[7];
            for (int i = 0; i < 7; i++) piece.materials[i] = Build.BlankMaterial();
            // Each marker name serves both as the child's name and as a type looked up in the
            // "Game" assembly, so "Gem" adds a Gem component; every marker sits at local (0.3, 4),
            // halfway up near the face.
            foreach (var m in markers)
            {
                var marker = Build.Obj(m, p.transform);
                marker.transform.localPosition = new Vector3(0.3f, 4, 0);
                marker.AddComponent(Type.GetType(m + ", Game"));
            }
            // The avalanche starts out inactive, with a kinematic body and an inactive "Snow"
            // child, and AvalancheTerrain keeps the reference to it.
            if (type == TerrainType.Avalanche)
            {
                var av = Build.Obj("Avalanche", p.transform, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Avalanche));
                av.GetComponent<Rigidbody2D>().isKinematic = true;
                Build.Obj("Snow", av.transform).SetActive(false);
                av.SetActive(false);
                p.AddComponent<AvalancheTerrain>().avalanche = av;
            }
            // The volcano sits on the "volcano" layer with a trigger circle collider; its "Fire"
            // particle child is assigned and then switched off.
            if (type == TerrainType.Volcano)
            {
                var v = Build.Obj("Volcano", p.transform, typeof(AudioSource), typeof(CircleCollider2D), typeof(Volcano));
                v.layer = LayerMask.NameToLayer("volcano");
                v.GetComponent<CircleCollider2D>().isTrigger = true;
                v.GetComponent<Volcano>().fire = Build.Obj("Fire", v.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
                v.GetComponent<Volcano>().fire.gameObject.SetActive(false);
            }
            return p;
        }

        static GameObject Packet(string name, params (TerrainType type, string[] markers)[] pieces)
        {
            // The packet prefab is registered under the packet's own name, and the GameObject that
            // RegisterPrefab returns is the one that ends up in TerrainManager.packets.
            return EngineHost.RegisterPrefab(name, () =>
            {
                var packet = Build.Obj(name, null);
                for (int i = 0; i < pieces.Length; i++)
                    Piece("Piece" + i + pieces[i].type, packet.transform, pieces[i].type, pieces[i].markers).transform.localPosition = new Vector3(0, 8 * i, 0);
                // The "Garbage" child is added after all the pieces, so it comes last among the
                // packet's children.
                Build.Obj("Garbage", packet.transform);
                return packet;
            });
        }

        static GameObject Prefab(string name, params Type[] components)
        {
            // Registered under a "Scene/" prefix; each instance also gets a TextMesh, a
            // MeshRenderer and an empty "Child".
            return EngineHost.RegisterPrefab("Scene/" + name, () => { var g = Build.Obj(name, null, components); g.AddComponent<TextMesh>(); g.AddComponent<MeshRenderer>(); Build.Obj("Child", g.transform); return g; });
        }

        static void BuildGamePlay()
        {
            // The camera object carries every game manager, so scripts that look for them on the
            // camera all find the same object.
            var cam = Build.Obj("MainCamera", null, typeof(Camera), typeof(AudioListener), typeof(UIManager), typeof(LevelManager), typeof(PostEffect), typeof(SuperBlur.mYSuperBlur),
                typeof(CameraManager), typeof(FadeObject), typeof(VideoPlayer), typeof(NativeShare), typeof(GiftManager), typeof(SocialManager), typeof(Fireworks));
            cam.tag = "MainCamera";
            cam.GetComponent<Camera>().orthographic = true;
            // An orthographic size is half the view height, so with the camera at y = 4 the view
            // covers y from -4 to 12.
            cam.GetComponent<Camera>().orthographicSize = 8;
            cam.transform.position = new Vector3(0, 4, -10);
            var blur = cam.GetComponent<SuperBlur.mYSuperBlur>();
            blur.blurMaterial = Build.BlankMaterial();
            blur.UIMaterial = Build.BlankMaterial();
            // Both blur and PostEffect start disabled, even though their materials are already
            // set.
            blur.enabled = false;
            cam.GetComponent<PostEffect>().enabled = false;
            Build.Obj("Music", cam.transform, typeof(AudioSource));
            cam.GetComponent<Fireworks>().fireworks = new[] { Build.Obj("Firework", cam.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>() };
            cam.GetComponent<VideoPlayer>().clip = new VideoClip();

            var canvas = Build.UI("Canvas", null, typeof(Canvas)).transform;
            var ui = cam.GetComponent<UIManager>();
            cam.GetComponent<FadeObject>().target = canvas.gameObject;
            var level = cam.GetComponent<LevelManager>();
            ui.panelStart = Build.UI("panelStart", canvas, typeof(Image), typeof(ButtonsAnimator));
            foreach (var n in new[] { "buttonMode", "buttonInsta", "buttonFacebook" })
                typeof(UIManager).GetField(n).SetValue(ui, Build.Placeholder(n, ui.panelStart.transform));
            var gift = Build.Placeholder("buttonGift", ui.panelStart.transform);
            UnityEngine.Object.DestroyImmediate(gift.GetComponent<Text>());   // its Text is the child Label's, which SetGiftAvailable hides
            gift.AddComponent<EventTrigger>();
            var giftButton = gift.AddComponent<GiftButton>();
            giftButton.iconGiftSmall = Build.UI("iconGiftSmall", gift.transform, typeof(Image));
            giftButton.iconGiftAvailable = Build.UI("iconGiftAvailable", gift.transform, typeof(Image));
            cam.GetComponent<GiftManager>().buttonGift = gift;
            // UIManager holds the score GameObject, while LevelManager holds the Text component on
            // that same object.
            ui.scoreText = Build.Text("scoreText", canvas).gameObject;
            ui.bestText = Build.Text("bestText", canvas).gameObject;
            level.scoreText = ui.scoreText.GetComponent<Text>();
            level.gemsText = Build.Text("gemsText", Build.UI("gems", canvas, typeof(Image)).transform);
            var challenge = Build.UI("letterChallenge", canvas, typeof(LetterChallenge)).GetComponent<LetterChallenge>();
            challenge.transparentText = Build.Text("transparentText", challenge.transform);
            challenge.yellowText = Build.Text("yellowText", challenge.transform);
            challenge.rewardText = Build.Text("rewardText", challenge.transform);
            // The challenge is hidden only after its three texts are assigned.
            challenge.gameObject.SetActive(false);
            ui.letterChallenge = challenge.gameObject;
            // The bar is 600×40, and its bar, best mark and text children are assigned before it
            // is hidden.
            var bar = Build.UI("progressBar", canvas, typeof(Image), typeof(ProgressBar)).GetComponent<ProgressBar>();
            ((RectTransform)bar.transform).sizeDelta = new Vector2(600, 40);
            bar.bar = (RectTransform)Build.UI("bar", bar.transform, typeof(Image)).transform;
            bar.bestMark = (RectTransform)Build.UI("bestMark", bar.transform, typeof(Image)).transform;
            bar.text = Build.Text("text", bar.transform);
            bar.gameObject.SetActive(false);
            ui.progressBar = bar.gameObject;
            ui.panelSubscription = Build.UI("panelSubscription", canvas, typeof(Image), typeof(SubscriptionPan));
            ui.panelSubscription.GetComponent<SubscriptionPan>().buttonText = Build.Text("buttonText", ui.panelSubscription.transform);
            ui.panelSubscription.SetActive(false);
            ui.giftScene = Build.Obj("giftScene", null, typeof(PostEffect), typeof(GiftScene));
            ui.giftScene.GetComponent<GiftScene>().gift = Build.Obj("gift", ui.giftScene.transform, typeof(Animator));
            ui.giftScene.SetActive(false);
            ui.panelGift = Build.UI("panelGift", canvas, typeof(Image));
            ui.buttonCloseGift = Build.Placeholder("buttonCloseGift", ui.panelGift.transform);
            ui.giftRewardText = Build.Placeholder("giftRewardText", ui.panelGift.transform);
            Build.Placeholder("buttonCollect", ui.panelGift.transform);
            var settings = Build.UI("panelSettings", canvas, typeof(Image));
            ui.panelSettings = settings;
            ui.buttonMute = Build.Placeholder("buttonMute", settings.transform);
            ui.buttonVibro = Build.Placeholder("buttonVibro", settings.transform);
            Build.UI("levelInput", Build.Placeholder("buttonSetLevel", settings.transform).transform, typeof(InputField));
            // This runs after every explicit assignment; the hiding loop below relies on it to
            // fill fields such as panelEnd and loadingScreen, which are never set here, because
            // SetActive on a null field would throw.
            Build.FillNullFields(ui, canvas);
            // panelSettings, panelGift and giftRewardText are built active above and are switched
            // off here together with the rest.
            foreach (var hidden in new[] { ui.panelSettings, ui.panelGift, ui.panelEnd, ui.panelComplete, ui.progressPanel, ui.loadingScreen, ui.iconShield, ui.tutorHand, ui.GDPRPopup, ui.bannerNoAds, ui.giftRewardText })
                hidden.SetActive(false);

            var terrain = Build.Obj("Terrain", null, typeof(TerrainManager)).GetComponent<TerrainManager>();
            // The start piece sits at y = -6, so its 8-unit outline spans y from -6 to 2.
            Piece("StartPiece", terrain.transform, TerrainType.Ice).transform.localPosition = new Vector3(0, -6, 0);
            terrain.prefabGem = Prefab("Gem", typeof(Gem));
            terrain.prefabCave = Prefab("Cave", typeof(Cave));
            terrain.prefabTree = Prefab("Tree");
            terrain.prefabRock = Prefab("Rock");
            terrain.prefabBones = Prefab("Bones");
            terrain.prefabScoreMark = Prefab("ScoreMark");
            terrain.prefabLetter = Prefab("Letter", typeof(Letter));
            // A single empty marker array is shared by every piece that has no markers.
            var n0 = new string[0];
            // PacketFinish has two pieces and the other packets have three; the array order is the
            // order TerrainManager receives them in.
            terrain.packets = new[]
            {
                Packet("PacketStart", (TerrainType.Ice, new[] { "StartFlag" }), (TerrainType.Avalanche, n0), (TerrainType.Spikes, n0)),
                Packet("PacketHazards", (TerrainType.Stone, new[] { "Gem" }), (TerrainType.Danger, n0), (TerrainType.Volcano, n0)),
                Packet("PacketCave", (TerrainType.Plain, n0), (TerrainType.Ice, new[] { "Cave" }), (TerrainType.Stone, n0)),
                Packet("PacketFinish", (TerrainType.Stone, n0), (TerrainType.Ice, new[] { "FinishFlag" })),
            };

            var character = BuildCharacter();
            level.character = character;
            // The camera follows the character's body, not its root object.
            cam.GetComponent<CameraManager>().mainCharacter = character.body;
        }

        static Character BuildCharacter()
        {
            var root = Build.Obj("Character", null, typeof(AudioSource), typeof(Character));
            var c = root.GetComponent<Character>();
            // aShake is the AudioSource on the root itself.
            c.aShake = root.GetComponent<AudioSource>();
            c.hammerLocalPos = new Vector3(0.5f, 1, 0);
            c.hammer = Build.Obj("Hammer", root.transform, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Hammer));
            Build.Obj("HammerHead", c.hammer.transform, typeof(MeshRenderer));
            // The hammer's trigger is a separate child collider, so the hammer keeps a solid
            // circle and a trigger circle at once.
            var trigger = Build.Obj("HammerTrigger", c.hammer.transform, typeof(CircleCollider2D)).GetComponent<CircleCollider2D>();
            trigger.isTrigger = true;
            c.hammer.GetComponent<Hammer>().trigger = trigger;
            // The body orbits the hammer in flight as the hammer orbits the body in a hit, so it carries a Hammer with its own trigger too.
            c.body = Build.Obj("Body", root.transform, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(CircleCollider2D), typeof(DistanceJoint2D), typeof(Body), typeof(Hammer));
            var bodyTrigger = Build.Obj("BodyTrigger", c.body.transform, typeof(CircleCollider2D)).GetComponent<CircleCollider2D>();
            bodyTrigger.isTrigger = true;
            c.body.GetComponent<Hammer>().trigger = bodyTrigger;
            // The body starts at (1, 1, 0); its box collider is a trigger, its circle collider
            // stays solid, and the distance joint ties it to the hammer's rigidbody.
            c.body.transform.position = new Vector3(1, 1, 0);
            c.body.GetComponent<BoxCollider2D>().isTrigger = true;
            c.body.GetComponent<DistanceJoint2D>().connectedBody = c.hammer.GetComponent<Rigidbody2D>();
            c.trace = Build.Obj("Trace", root.transform, typeof(MeshRenderer), typeof(MeshFilter), typeof(Trace)).GetComponent<Trace>();
            // The trace is given the hammer as its circle.
            c.trace.circle = c.hammer;
            return c;
        }
    }
}
