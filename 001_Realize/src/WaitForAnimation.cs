/*
 * Coroutine yield instruction that waits for an animator layer's current state to finish. The
 * constructor records that state's full path hash. keepWaiting stays true while the layer is still
 * in that state and its normalized time is below 1.
 */
using UnityEngine;

public class WaitForAnimation : CustomYieldInstruction
{
    private Animator manimator;
    private int mlastStateHash;
    private int mlayerNo;

    public WaitForAnimation(Animator animator, int layerNo)
    {
        Init(animator, layerNo, animator.GetCurrentAnimatorStateInfo(layerNo).fullPathHash);
    }

    private void Init(Animator animator, int layerNo, int hash)
    {
        mlayerNo = layerNo;
        manimator = animator;
        mlastStateHash = hash;
    }

    public override bool keepWaiting
    {
        get
        {
            AnimatorStateInfo stateInfo = manimator.GetCurrentAnimatorStateInfo(mlayerNo);
            // Waiting also ends as soon as the layer leaves the recorded state, e.g. through a
            // transition, even before the state reaches its end.
            return stateInfo.fullPathHash == mlastStateHash && stateInfo.normalizedTime < 1f;
        }
    }
}
