/*
 * Loads a fixed set of audio clips from Resources into a table keyed by short names, then plays
 * them by name on AudioSource components on this same GameObject. Awake fills the table, so
 * PlaySound works only after Awake has run; before that the table is null. The one-argument
 * PlaySound finds or adds an idle source and hands it to the two-argument overload, which looks up
 * the clip, assigns it and starts playback. Sources added for overlapping sounds stay on the
 * object and are reused by later calls.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class SfxModule : MonoBehaviour
{
	/// <summary>
	/// Builds the table once per component. Dictionary.Add throws ArgumentException on a repeated
	/// key, so each key here must stay unique, while asset names may repeat: appearance1, for
	/// instance, backs many hammerHit keys. Resources.Load returns null when no asset of that name
	/// sits under a Resources folder, and the cast lets that null through, so a missing asset
	/// leaves a null entry rather than an error. An asset that is not an AudioClip makes the cast
	/// throw.
	/// </summary>
	private void Awake()
	{
		sfxList = new Dictionary<string, AudioClip>();
		// Keys without a numeric prefix are shared sounds. A key need not match its asset name, as
		// here, where bodyHitSpikes maps to bodyHitSpikes2.
		sfxList.Add("bodyHitSpikes", (AudioClip)Resources.Load("bodyHitSpikes2"));
		sfxList.Add("eagleHit", (AudioClip)Resources.Load("eagleHitAndCry"));
		sfxList.Add("eagleHitBody", (AudioClip)Resources.Load("eagleHitBody"));
		sfxList.Add("hitIcicleHammer", (AudioClip)Resources.Load("hitIcicleHammer"));
		sfxList.Add("hitIcicleGround", (AudioClip)Resources.Load("icicleDestroy"));
		sfxList.Add("icicleLaunch", (AudioClip)Resources.Load("musicIcicle"));
		sfxList.Add("avalanche", (AudioClip)Resources.Load("avalanche"));
		sfxList.Add("avalancheStart", (AudioClip)Resources.Load("avalancheStart"));
		sfxList.Add("spikesShake", (AudioClip)Resources.Load("HammerHitSpikes"));
		sfxList.Add("flame", (AudioClip)Resources.Load("flame1"));
		sfxList.Add("stonesFall0", (AudioClip)Resources.Load("stonesFall0"));
		sfxList.Add("stonesFall1", (AudioClip)Resources.Load("stonesFall1"));
		sfxList.Add("stonesFall2", (AudioClip)Resources.Load("stonesFall2"));
		sfxList.Add("scream1", (AudioClip)Resources.Load("scream0"));
		// gemDisappear loads gemCollected, while the key gemCollected loads gemCollected2, so keys
		// and asset names must not be confused.
		sfxList.Add("gemDisappear", (AudioClip)Resources.Load("gemCollected"));
		sfxList.Add("gemCollected", (AudioClip)Resources.Load("gemCollected2"));
		sfxList.Add("pickGem", (AudioClip)Resources.Load("pickGem"));
		sfxList.Add("gameStart", (AudioClip)Resources.Load("gameStart"));
		sfxList.Add("iceBreaks", (AudioClip)Resources.Load("iceBreaks4"));
		sfxList.Add("iceBreaks2", (AudioClip)Resources.Load("iceBreaks3"));
		sfxList.Add("click", (AudioClip)Resources.Load("click"));
		sfxList.Add("buttonDown", (AudioClip)Resources.Load("buttonDown"));
		sfxList.Add("buttonUp", (AudioClip)Resources.Load("buttonUp"));
		sfxList.Add("hitGift", (AudioClip)Resources.Load("hitGift"));
		sfxList.Add("revealCharacter", (AudioClip)Resources.Load("revealCharacter"));
		sfxList.Add("intoCave", (AudioClip)Resources.Load("intoCave"));
		sfxList.Add("interfaceBlink", (AudioClip)Resources.Load("interfaceBlink"));
		sfxList.Add("letterTaken", (AudioClip)Resources.Load("letterTaken"));
		sfxList.Add("won", (AudioClip)Resources.Load("won"));
		sfxList.Add("cageHit", (AudioClip)Resources.Load("cageHit"));
		// From here, keys are a number from 0 to 21 followed by one of seven suffixes: hammerHit,
		// charOugh, scream, bodyHitIce, bodyHitStone, hitStone and hitIce. Every number has all
		// seven, so joining any of those numbers with any of these suffixes finds an entry; for
		// example, 3 plus hitIce gives 3hitIce.
		sfxList.Add("0hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("0charOugh", (AudioClip)Resources.Load("charOugh"));
		sfxList.Add("0scream", (AudioClip)Resources.Load("screamVolcano"));
		sfxList.Add("0bodyHitIce", (AudioClip)Resources.Load("bodyHitIce2"));
		sfxList.Add("0bodyHitStone", (AudioClip)Resources.Load("bodyHitStone"));
		sfxList.Add("0hitStone", (AudioClip)Resources.Load("hitStone"));
		sfxList.Add("0hitIce", (AudioClip)Resources.Load("hitIce"));
		sfxList.Add("1hammerHit", (AudioClip)Resources.Load("hammerFiu"));
		sfxList.Add("1bodyHitIce", (AudioClip)Resources.Load("feetsHitIce2"));
		sfxList.Add("1charOugh", (AudioClip)Resources.Load("cavemanHoller"));
		sfxList.Add("1scream", (AudioClip)Resources.Load("screamVolcano"));
		sfxList.Add("1hitIce", (AudioClip)Resources.Load("hitIceHammer"));
		sfxList.Add("1hitStone", (AudioClip)Resources.Load("stoneHitStone"));
		sfxList.Add("1bodyHitStone", (AudioClip)Resources.Load("feetsHitStone"));
		sfxList.Add("2hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("2scream", (AudioClip)Resources.Load("catCry2"));
		sfxList.Add("2charOugh", (AudioClip)Resources.Load("catOugh"));
		sfxList.Add("2hitIce", (AudioClip)Resources.Load("iceHitWood"));
		sfxList.Add("2bodyHitStone", (AudioClip)Resources.Load("pawsHitStone"));
		sfxList.Add("2hitStone", (AudioClip)Resources.Load("sausageHitStone"));
		sfxList.Add("2bodyHitIce", (AudioClip)Resources.Load("pawsHitIce2"));
		sfxList.Add("3hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("3scream", (AudioClip)Resources.Load("oldmanCry"));
		sfxList.Add("3charOugh", (AudioClip)Resources.Load("oldManHoller"));
		sfxList.Add("3hitIce", (AudioClip)Resources.Load("woodHitIce2"));
		sfxList.Add("3hitStone", (AudioClip)Resources.Load("woodHitStone"));
		sfxList.Add("3bodyHitIce", (AudioClip)Resources.Load("shoesHitIce"));
		sfxList.Add("3bodyHitStone", (AudioClip)Resources.Load("shoesHitStone"));
		sfxList.Add("4hammerHit", (AudioClip)Resources.Load("hammerFiu"));
		sfxList.Add("4charOugh", (AudioClip)Resources.Load("monsterCry"));
		sfxList.Add("4hitIce", (AudioClip)Resources.Load("hitIce2"));
		sfxList.Add("4hitStone", (AudioClip)Resources.Load("axeHitsStone"));
		sfxList.Add("4bodyHitStone", (AudioClip)Resources.Load("bootsHitStone2"));
		sfxList.Add("4scream", (AudioClip)Resources.Load("cryManLong"));
		sfxList.Add("4bodyHitIce", (AudioClip)Resources.Load("shoesHitStone"));
		sfxList.Add("5hammerHit", (AudioClip)Resources.Load("clownHit"));
		sfxList.Add("5charOugh", (AudioClip)Resources.Load("charOugh"));
		sfxList.Add("5scream", (AudioClip)Resources.Load("clownLaugh"));
		sfxList.Add("5bodyHitIce", (AudioClip)Resources.Load("bodyHitIce2"));
		sfxList.Add("5bodyHitStone", (AudioClip)Resources.Load("bodyHitStone"));
		sfxList.Add("5hitStone", (AudioClip)Resources.Load("clownHammerHitStone2"));
		sfxList.Add("5hitIce", (AudioClip)Resources.Load("clownHammer"));
		sfxList.Add("6hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("6charOugh", (AudioClip)Resources.Load("penguinOugh"));
		sfxList.Add("6scream", (AudioClip)Resources.Load("penguinCry"));
		sfxList.Add("6bodyHitIce", (AudioClip)Resources.Load("bodyHitIce2"));
		sfxList.Add("6bodyHitStone", (AudioClip)Resources.Load("bodyHitStone"));
		sfxList.Add("6hitStone", (AudioClip)Resources.Load("hitStone"));
		sfxList.Add("6hitIce", (AudioClip)Resources.Load("hitIce"));
		sfxList.Add("7hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("7charOugh", (AudioClip)Resources.Load("oldWomanOugh"));
		sfxList.Add("7scream", (AudioClip)Resources.Load("oldWomanLaughCry"));
		sfxList.Add("7bodyHitIce", (AudioClip)Resources.Load("bodyHitIce2"));
		sfxList.Add("7bodyHitStone", (AudioClip)Resources.Load("oldWomanStone"));
		sfxList.Add("7hitStone", (AudioClip)Resources.Load("shoesHitStone"));
		sfxList.Add("7hitIce", (AudioClip)Resources.Load("hitIce"));
		sfxList.Add("8hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("8charOugh", (AudioClip)Resources.Load("manUgh"));
		sfxList.Add("8scream", (AudioClip)Resources.Load("presidentScream"));
		sfxList.Add("8bodyHitIce", (AudioClip)Resources.Load("presidentHm2"));
		sfxList.Add("8bodyHitStone", (AudioClip)Resources.Load("presidentHm1"));
		sfxList.Add("8hitStone", (AudioClip)Resources.Load("hitStone"));
		sfxList.Add("8hitIce", (AudioClip)Resources.Load("hitIce"));
		sfxList.Add("9hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("9charOugh", (AudioClip)Resources.Load("pigOugh"));
		sfxList.Add("9scream", (AudioClip)Resources.Load("pigScream"));
		sfxList.Add("9bodyHitIce", (AudioClip)Resources.Load("pigIce"));
		sfxList.Add("9bodyHitStone", (AudioClip)Resources.Load("pigStone"));
		sfxList.Add("9hitStone", (AudioClip)Resources.Load("woodHitStone"));
		sfxList.Add("9hitIce", (AudioClip)Resources.Load("hitIce"));
		sfxList.Add("10hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("10charOugh", (AudioClip)Resources.Load("dogOugh"));
		sfxList.Add("10scream", (AudioClip)Resources.Load("dogFalling"));
		sfxList.Add("10bodyHitIce", (AudioClip)Resources.Load("bodyHitIceDog"));
		sfxList.Add("10bodyHitStone", (AudioClip)Resources.Load("bodyHitStoneDog"));
		sfxList.Add("10hitStone", (AudioClip)Resources.Load("woodHitStone"));
		sfxList.Add("10hitIce", (AudioClip)Resources.Load("hitIce"));
		// Only number 10 has a looped key. Asking for looped under any other number finds no
		// entry, and the lookup in PlaySound then throws.
		sfxList.Add("10looped", (AudioClip)Resources.Load("dogPanting"));
		sfxList.Add("11hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("11charOugh", (AudioClip)Resources.Load("bullMoo"));
		sfxList.Add("11scream", (AudioClip)Resources.Load("bullMoooo"));
		sfxList.Add("11bodyHitIce", (AudioClip)Resources.Load("bullHitIce"));
		sfxList.Add("11bodyHitStone", (AudioClip)Resources.Load("bullHitStone"));
		sfxList.Add("11hitStone", (AudioClip)Resources.Load("hitStone"));
		sfxList.Add("11hitIce", (AudioClip)Resources.Load("hitIce"));
		sfxList.Add("12hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("12charOugh", (AudioClip)Resources.Load("diverOugh"));
		sfxList.Add("12scream", (AudioClip)Resources.Load("diverScream"));
		sfxList.Add("12bodyHitIce", (AudioClip)Resources.Load("feetsHitIce2"));
		sfxList.Add("12bodyHitStone", (AudioClip)Resources.Load("diverLandsStone"));
		sfxList.Add("12hitStone", (AudioClip)Resources.Load("hitStone"));
		sfxList.Add("12hitIce", (AudioClip)Resources.Load("hitIce"));
		sfxList.Add("13hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("13charOugh", (AudioClip)Resources.Load("diverOugh"));
		sfxList.Add("13scream", (AudioClip)Resources.Load("rickScream"));
		sfxList.Add("13bodyHitIce", (AudioClip)Resources.Load("pirateLandsIce"));
		sfxList.Add("13bodyHitStone", (AudioClip)Resources.Load("pirateLandsStone"));
		sfxList.Add("13hitStone", (AudioClip)Resources.Load("pirateHitStone"));
		sfxList.Add("13hitIce", (AudioClip)Resources.Load("hitIce"));
		sfxList.Add("14hammerHit", (AudioClip)Resources.Load("fiu"));
		sfxList.Add("14charOugh", (AudioClip)Resources.Load("diverOugh"));
		sfxList.Add("14scream", (AudioClip)Resources.Load("rockstarFall"));
		sfxList.Add("14bodyHitIce", (AudioClip)Resources.Load("bodyHitIce2"));
		sfxList.Add("14bodyHitStone", (AudioClip)Resources.Load("rockstarLandsStone"));
		sfxList.Add("14hitStone", (AudioClip)Resources.Load("guitarStone"));
		sfxList.Add("14hitIce", (AudioClip)Resources.Load("rockstarHitIce"));
		sfxList.Add("15hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("15charOugh", (AudioClip)Resources.Load("babyCry"));
		sfxList.Add("15scream", (AudioClip)Resources.Load("babyCryLong"));
		sfxList.Add("15bodyHitIce", (AudioClip)Resources.Load("feetsHitIce2"));
		sfxList.Add("15bodyHitStone", (AudioClip)Resources.Load("feetsHitStone"));
		sfxList.Add("15hitStone", (AudioClip)Resources.Load("babyHammerHitStone"));
		sfxList.Add("15hitIce", (AudioClip)Resources.Load("hitIceBaby"));
		sfxList.Add("16hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("16charOugh", (AudioClip)Resources.Load("hammermanOugh"));
		sfxList.Add("16scream", (AudioClip)Resources.Load("hammermanScream"));
		sfxList.Add("16bodyHitIce", (AudioClip)Resources.Load("hammermanChanIce"));
		sfxList.Add("16bodyHitStone", (AudioClip)Resources.Load("hammermanChanStone"));
		sfxList.Add("16hitStone", (AudioClip)Resources.Load("axeHitsStone"));
		sfxList.Add("16hitIce", (AudioClip)Resources.Load("hitIce"));
		sfxList.Add("17hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("17charOugh", (AudioClip)Resources.Load("spacemanOugh"));
		sfxList.Add("17scream", (AudioClip)Resources.Load("spacemanScream"));
		sfxList.Add("17bodyHitIce", (AudioClip)Resources.Load("hammermanChanIce"));
		sfxList.Add("17bodyHitStone", (AudioClip)Resources.Load("spacemanStone"));
		sfxList.Add("17hitStone", (AudioClip)Resources.Load("axeHitsStone"));
		sfxList.Add("17hitIce", (AudioClip)Resources.Load("spacemanHammerIce"));
		sfxList.Add("18hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("18charOugh", (AudioClip)Resources.Load("rickOugh"));
		sfxList.Add("18scream", (AudioClip)Resources.Load("rickScream"));
		sfxList.Add("18bodyHitIce", (AudioClip)Resources.Load("bodyHitIce2"));
		sfxList.Add("18bodyHitStone", (AudioClip)Resources.Load("bodyHitStone"));
		sfxList.Add("18hitStone", (AudioClip)Resources.Load("sausageHitStone"));
		sfxList.Add("18hitIce", (AudioClip)Resources.Load("hitIce"));
		// Entries load by asset name, so block 19 names the same seven assets as block 0. Changing
		// a name in one block leaves the other block's sound as it was.
		sfxList.Add("19hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("19charOugh", (AudioClip)Resources.Load("charOugh"));
		sfxList.Add("19scream", (AudioClip)Resources.Load("screamVolcano"));
		sfxList.Add("19bodyHitIce", (AudioClip)Resources.Load("bodyHitIce2"));
		sfxList.Add("19bodyHitStone", (AudioClip)Resources.Load("bodyHitStone"));
		sfxList.Add("19hitStone", (AudioClip)Resources.Load("hitStone"));
		sfxList.Add("19hitIce", (AudioClip)Resources.Load("hitIce"));
		sfxList.Add("20hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("20charOugh", (AudioClip)Resources.Load("ghostOugh"));
		sfxList.Add("20scream", (AudioClip)Resources.Load("ghostLongCry"));
		sfxList.Add("20bodyHitIce", (AudioClip)Resources.Load("ghostLanding1"));
		sfxList.Add("20bodyHitStone", (AudioClip)Resources.Load("ghostLanding2"));
		sfxList.Add("20hitStone", (AudioClip)Resources.Load("ghostHammerStone"));
		sfxList.Add("20hitIce", (AudioClip)Resources.Load("chainHitIce"));
		sfxList.Add("21hammerHit", (AudioClip)Resources.Load("appearance1"));
		sfxList.Add("21charOugh", (AudioClip)Resources.Load("skeletonOugh"));
		sfxList.Add("21scream", (AudioClip)Resources.Load("skeletonCry"));
		sfxList.Add("21bodyHitIce", (AudioClip)Resources.Load("skeletonIce"));
		sfxList.Add("21bodyHitStone", (AudioClip)Resources.Load("skeletonStone"));
		sfxList.Add("21hitStone", (AudioClip)Resources.Load("skeletonLegStone"));
		sfxList.Add("21hitIce", (AudioClip)Resources.Load("skeletonLegIce"));
	}

	/// <summary>
	/// Plays a clip without cutting off sounds already playing. It takes the first AudioSource on
	/// this object whose isPlaying is false and adds a new one only if none is idle. With two
	/// sources both busy, a third is added; once they finish, the next call reuses the first.
	/// Sources are never removed here, so their count tracks the most sounds ever playing at once.
	/// The chosen source is returned so the caller can stop or tune it.
	/// </summary>
	public AudioSource PlaySound(string clipName)
	{
		// Stays null if every source is busy or the object has none yet.
		AudioSource audioSource = null;
		// GetComponents returns a fresh array on each call, listing the sources in component
		// order, so earlier sources are favoured.
		foreach (AudioSource source in GetComponents<AudioSource>())
		{
			// A paused source also reports isPlaying as false, so it can be taken and its clip
			// replaced.
			if (!source.isPlaying)
			{
				audioSource = source;
				break;
			}
		}
		if (audioSource == null)
		{
			// A new source has Unity's default settings, so volume, pitch or loop values set on
			// existing sources are not carried over.
			audioSource = gameObject.AddComponent<AudioSource>();
		}
		// The chosen source, idle or new, goes to the overload below, which does the lookup and
		// playback.
		return PlaySound(clipName, audioSource);
	}

	/// <summary>
	/// Plays the named clip on the given source from its start and returns that same source,
	/// whether or not anything was played. Whatever clip the source held before is replaced.
	/// </summary>
	public AudioSource PlaySound(string clipName, AudioSource aSource)
	{
		// The indexer throws KeyNotFoundException for a name not in the table, before this test
		// runs. The test itself uses UnityEngine.Object's conversion to bool, which is false for a
		// null entry left by a failed load. In that case the source is left untouched.
		if (sfxList[clipName])
		{
			aSource.clip = sfxList[clipName];
			// Play starts the clip from the beginning; if the source was already playing, it
			// restarts with the new clip.
			aSource.Play();
		}
		// Returned even when no clip played, so callers may get a silent source.
		return aSource;
	}
}

public partial class SfxModule
{
	/// <summary>
	/// Maps sound keys to loaded clips. It is null until Awake runs and is written only there, so
	/// every PlaySound call depends on Awake having run first.
	/// </summary>
	Dictionary<string, AudioClip> sfxList;
}
