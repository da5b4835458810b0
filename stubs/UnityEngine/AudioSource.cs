// Stand-in for UnityEngine.AudioSource: no sound device; playing prints one line to stdout and lasts the clip's length in simulated time.
using System.Globalization;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField]
        private AudioClip _clip;
        [SerializeField]
        private bool _mute;
        private float _playingUntil = float.NegativeInfinity;

        public AudioClip clip
        {
            get { return _clip; }
            set { _clip = value; }
        }

        /// <summary>Like Unity, a muted source still plays, silently.</summary>
        public bool mute
        {
            get { return _mute; }
            set { _mute = value; }
        }

        public bool isPlaying
        {
            get { return Time.time < _playingUntil; }
        }

        public void Play()
        {
            if (_clip == null)
            {
                return;
            }
            Report(_clip);
            // The end time is the clip length at normal speed, since this stub has no pitch,
            // whereas Unity's pitch changes how long a clip plays.
            _playingUntil = Time.time + _clip.length;
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null)
            {
                return;
            }
            Report(clip);
            _playingUntil = System.Math.Max(_playingUntil, Time.time + clip.length);
        }

        public void Stop()
        {
            _playingUntil = float.NegativeInfinity;
        }

        private void Report(AudioClip played)
        {
            string line = "Audio: play " + played.name + " (" + played.length.ToString("0.00", CultureInfo.InvariantCulture) + "s)";
            System.Console.WriteLine(_mute ? line + " muted" : line);
        }
    }
}
