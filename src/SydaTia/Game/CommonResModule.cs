/*
 * Registers the default button sound from the constant table with the resource holder on awake,
 * then loads held resources synchronously, so the sound is queued before loading.
 */
using UnityEngine;
using Ixberex;

namespace SydaTia.Game
{
    public class CommonResModule : AbstractModule
    {
        protected override void OnComAwake()
        {
            HolderCommondAudio();
            ResHolder.S.loader.LoadSync();
        }

        private void HolderCommondAudio()
        {
            ResHolder.S.AddRes(TDConstTable.QueryString(ConstType.SOUND_DEFAULT_BUTTON, string.Empty));
        }
    }
}
