/*
 * Voice modes numbered from 0 and voice roles numbered from 1.
 */
namespace gcloud_voice
{
    public enum GCloudVoiceMode
    {
        RealTime = 0,
        Messages,
        Translation
    }

    public enum GCloudVoiceRole
    {
        ANCHOR = 1,
        AUDIENCE = 2
    }
}
