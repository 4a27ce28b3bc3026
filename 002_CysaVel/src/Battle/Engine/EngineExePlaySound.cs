/*
 * Handles sound actions by sub_type. "bg_music" and "sound" both play resName as background music.
 * "stop" with style "1" stops background music. Every path returns true.
 */
namespace Battle.Engine {
    using UnityEngine;
    using CysaVel;

    public class EngineExePlaySound : EngineExeAction {

        protected override bool OnActionStart(BaseTrigger trigger) {
            // Both resName and style are read before the switch, so they are looked up for every
            // sub_type.
            string resName = vals["resName"];
            string style = vals["style"];
            switch (sub_type) {
                case "bg_music":
                case "sound": {
                        AudioManager.Inst.PlayBGMWithPath(resName);
                        break;
                    }
                case "stop": {
                        // Styles "2" through "4" are accepted without any action; any other style
                        // only logs a warning.
                        switch (style) {
                            case "1": {
                                    AudioManager.Inst.StopBGM();
                                    break;
                                }
                            case "2":
                            case "3":
                            case "4": {

                                    break;
                                }
                            default: {
                                    LogFact.Inst().LogWarning("error! unknown style=" + style + " of sub_type=stop of type=play_sound");
                                    break;
                                }
                        }
                        break;
                    }
                case "volume": {
                        string vol = vals["vol"];
                        // float.Parse throws when vol is not a number.
                        float f = float.Parse(vol);
                        break;
                    }
                default: {
                        LogFact.Inst().LogWarning("error! unknown sub_type of play_sound action.");
                        break;

                    }

            }

            return true;
        }


        /// <summary>
        /// Maps a play style to looping: "1" gives false, "2" gives true, and anything else logs a
        /// warning and gives false.
        /// </summary>
        private bool IsLoop(string style) {
            bool b = false;
            switch (style) {
                case "1": {
                    b = false;
                    break;
                }
                case "2": {
                    b = true;
                    break;
                }
                default: {
                        LogFact.Inst().LogWarning("error! unknown play style=" + style);
                        b = false;
                        break;
                    }
            }
            return b;
        }
    }
}
