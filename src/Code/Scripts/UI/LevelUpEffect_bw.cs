/*
 * Plays a bundle-loaded sprite animation that follows a player transform, drawn one depth below
 * the player's SpriteRenderer. It deactivates its own GameObject when the animation ends. The clip
 * is loaded on the first PlayEffectAnimation_bw call and then reused.
 */
using UnityEngine;
using EasyMotion2D;

public class LevelUpEffect_bw : MonoBehaviour
{
    public Transform cityPlayer;
    /// <summary>
    /// Set only when this component starts playback, so Update can tell the animation has finished.
    /// </summary>
    bool _checkPlay = false;
    public SpriteRenderer _render;
    private SpriteAnimation _effectAnim;
    private SpriteAnimationClip _anmiClip;
    private static string asset = "Assets/Resources/SpecialEffect/Scene/t_secne_39.asset";
    // Use this for initialization
    void Start()
    {
        if (_effectAnim == null)
        {
            _effectAnim = this.GetComponent<SpriteAnimation>();
        }
        if (_render == null)
        {
            _render = this.GetComponent<SpriteRenderer>();
        }
    }
    /// <summary>
    /// Loads once. Stop and Clear empty the SpriteAnimation so the loaded clip is its only clip.
    /// </summary>
    void LoadAnimationClip()
    {
        if (_anmiClip != null)
            return;

        _anmiClip = Global.Instance.BundleManagerN.LoadBundleResource(asset, string.Empty, true, typeof(UnityEngine.Object), false) as SpriteAnimationClip;
        _effectAnim.Stop();
        _effectAnim.Clear();
        _effectAnim.AddClip(_anmiClip);
    }
    public void PlayEffectAnimation_bw(Transform player)
    {
        cityPlayer = player;
        _effectAnim = gameObject.GetComponent<SpriteAnimation>();
        LoadAnimationClip();
        // A call while the animation is already playing does not restart it.
        if (_effectAnim != null && !_effectAnim.isPlaying && _anmiClip!=null)
        {
            _effectAnim.Play(_anmiClip.name);
            _checkPlay = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (_effectAnim == null)
        {
            return;
        }
        // Follows the player each frame and stays one depth behind its sprite.
        if (cityPlayer != null&& _effectAnim.isPlaying)
        {
            _effectAnim.transform.position = cityPlayer.position;
            _render.depth = cityPlayer.GetComponent<SpriteRenderer>().depth - 1;
        }
        // Runs once after playback ends, then hides the effect object.
        if (_checkPlay && !_effectAnim.isPlaying)
        {
            _checkPlay = false;
            _effectAnim.Stop();
            this.gameObject.SetActive(false);
        }
    }


}
