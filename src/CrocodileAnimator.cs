using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This Class should be the only one that shld have the access for playing the animation on game Object
/// Hence, responsibilitY of Controlling animation is from a CrocodileAnimator to the owner class.
/// </summary>

[RequireComponent(typeof(Animation))]
[RequireComponent(typeof(CrocodileMovement))]
public class CrocodileAnimator : MonoBehaviour
{
    public enum AnimationState
    {
        BITE_ATTACK = 0,
        DIE = 1,
        IDLE = 2,
        SWIM = 3,
        WALK = 4
    }

    public AnimationState CurrentAnimationState { get; set; }

    private Animation _Animation;

    private AnimationClip _AnimationClip;

    /// <summary>
    /// Every AnimationState value needs an entry here, since PlayAnimation indexes this map
    /// directly and a missing key throws.
    /// </summary>
    Dictionary<AnimationState, string> AnimationState_AnimationClip_Mapping = new Dictionary<AnimationState, string>()
    {
        { 
            AnimationState.BITE_ATTACK,
            "Bite_Attack"
        },
        {
            AnimationState.DIE,
            "Die"
        },
        {
            AnimationState.IDLE,
            "Idle"
        },
	    {
            AnimationState.SWIM,
            "Swim"
        },
	    {
            AnimationState.WALK,
            "Walk"
        }
    };

    private void OnEnable()
    {
        // The component is cached on enable, so PlayAnimation must not be called before the object
        // has been enabled.
        _Animation = GetComponent<Animation>();    
    }

    /// <summary>
    /// Plays the animation for the Animator, if you want the animation to loop pass true, 
    /// otherwise FALSE
    /// </summary>
    public void PlayAnimation(AnimationState state, bool looping)
    {
        CurrentAnimationState = state;
        // This throws if the Animation component has no clip with the mapped name.
        _AnimationClip = _Animation.GetClip(AnimationState_AnimationClip_Mapping[state]);
        // Setting wrapMode changes the shared clip, so the setting stays on it for later plays.
        _AnimationClip.wrapMode = looping ? WrapMode.Loop : WrapMode.Once;
        _Animation.Play(AnimationState_AnimationClip_Mapping[state]);
    }

    public void StopAnimation()
    {
        _Animation.Stop();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
