/*
 * Drives one run of the climbing game from the camera object. Start hooks the static Avalanche.Hit
 * and Icicle.Hit events, which OnDestroy unhooks, and the body's HitVolcano event, so every lethal
 * contact ends in Die. Each frame, Update moves the climber from Idle into Charge on a press and
 * into Hit on release. It also raises the score and, in level mode, feeds the progress bar. Die
 * hands over to AfterDeath, which either spends a revive or captures the screen and calls
 * UIManager.GameOver.
 */
using System;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the main camera beside UIManager: turns presses into the climber's moves, keeps the
/// score and the gems text, and ends the run when a hazard kills the climber.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public Text scoreText;
    public Text gemsText;
    public Character character;
    public bool gameStarted;
    public DateTime gameStartTime;
    public int revives;
    public bool secondChanceReceived;
    public Texture2D screenShotTex;

    int score;
    float startHeight;
    FinishFlag finish;

    void Start()
    {
        RefreshGems();
        startHeight = character.body.transform.position.y;
        Avalanche.Hit += OnHazardHit;
        Icicle.Hit += OnIcicleHit;
        character.body.GetComponent<Body>().HitVolcano += OnVolcanoHit;
    }

    void OnDestroy()
    {
        Avalanche.Hit -= OnHazardHit;
        Icicle.Hit -= OnIcicleHit;
    }

    public void StartGame()
    {
        enabled = true;
        RefreshGems();
    }

    public void RefreshGems()
    {
        gemsText.text = "" + ObscuredPrefs.GetInt("gems");
    }

    void Update()
    {
        if (character.state == State.Dead || character.state == State.Won)
            return;

        // A press only acts while the climber is Idle. The first press also starts the run, once:
        // it zeroes the saved score and tells the UI.
        if (Input.GetMouseButtonDown(0) && character.state == State.Idle)
        {
            if (!gameStarted)
            {
                gameStarted = true;
                gameStartTime = DateTime.Now;
                ObscuredPrefs.SetInt("score", 0);
                GetComponent<UIManager>().GameplayStart();
            }
            character.lastActivityTime = DateTime.Now;
            character.StartCharge();
        }
        else if (character.state == State.Charge)
        {
            if (Input.GetMouseButton(0))
                character.Charge();
            else
                character.Hit();
        }

        // Score is the floored world height, not the height above the start. For example, y = 3.7
        // gives 3. It only ever rises, so falling never lowers it.
        int height = Mathf.FloorToInt(character.body.transform.position.y);
        if (gameStarted && height > score)
        {
            score = height;
            ObscuredPrefs.SetInt("score", score);
            scoreText.text = "" + score;
        }

        if (ObscuredPrefs.GetBool("levelMode"))
        {
            if (finish == null)
                finish = FindObjectOfType<FinishFlag>();
            if (finish != null)
            {
                // way is the flag's height above the start. With start 2, flag 52 and the climber
                // at 27, the progress is 25 / 50 = 0.5. Below the start the ratio is negative and
                // clamps to 0.
                float way = finish.transform.position.y - startHeight;
                GetComponent<UIManager>().progressBar.GetComponent<ProgressBar>().SetProgress(Mathf.Clamp01((character.body.transform.position.y - startHeight) / way));
            }
        }
    }

    void OnHazardHit(Collider2D collider, GameObject hazard)
    {
        if (collider.gameObject == character.body)
            Die();
    }

    void OnIcicleHit(Collider2D collider, GameObject icicle)
    {
        // The hammer shatters an icicle. Any other collider is passed on as a hazard hit, which
        // kills only when it is the body.
        if (collider.gameObject == character.hammer)
        {
            GlobalManager.sfx.PlaySound("hitIcicleHammer");
            Destroy(icicle);
        }
        else
            OnHazardHit(collider, icicle);
    }

    void OnVolcanoHit(GameObject volcano)
    {
        Die();
    }

    void Die()
    {
        // A climber already Dead or Won starts no second AfterDeath.
        if (character.state == State.Dead || character.state == State.Won)
            return;
        character.HandleDie();
        StartCoroutine(AfterDeath());
    }

    IEnumerator AfterDeath()
    {
        yield return new WaitForSeconds(1);
        if (revives > 0)
        {
            revives--;
            character.Revive();
            yield break;
        }
        // Waiting for the end of the frame lets ReadPixels copy the finished frame.
        // gamesPlayedScore counts only deaths with no revive left.
        yield return new WaitForEndOfFrame();
        screenShotTex = new Texture2D(Screen.width, Screen.height);
        screenShotTex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenShotTex.Apply();
        ObscuredPrefs.SetInt("gamesPlayedScore", ObscuredPrefs.GetInt("gamesPlayedScore") + 1);
        GetComponent<UIManager>().GameOver();
    }

    public void LevelComplete()
    {
        // Won stops Update's input and makes Die ignore later hits.
        character.state = State.Won;
        GetComponent<UIManager>().LevelComplete();
    }
}
