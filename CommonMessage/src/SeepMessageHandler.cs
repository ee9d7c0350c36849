/*
 * Seep lobby and game frames are not dispatched anywhere: both process methods match no class id
 * and only log each frame with its Unprocessed label. handleGamePause leaves the pause list
 * untouched.
 */
using CommonLibrary;
using System.Collections.Generic;

public class SeepMessageHandler {
    public static void processLobbyMessages(Frame frame) {
        SeepLobbyController seepLobbyController = SeepLobbyController.Instance;
        frame.messageName = "Unprocessed " + frame.classID;
        switch (frame.classID) {
            default:
                break;
        }
        ParentController.showLog("processSeepLobbyMessages : " + frame.messageName + " : " + frame.message);
    }
    public static void processGameMessages(Frame frame) {
        SeepLobbyController seepLobbyController = SeepLobbyController.Instance;
        frame.messageName = "Unprocessed " + frame.classID;
        switch (frame.classID) {
            default:
                break;
        }
        ParentController.showLog("processSeepGameMessages : " + frame.messageName + " : " + frame.message);
    }
    /// <summary>
    /// Unlike the poker and rummy handlers, the frame is not appended here, so pausing queues
    /// nothing for seep.
    /// </summary>
    public static void handleGamePause(Frame frame, List<Frame> pauseMessageList) {
        switch (frame.classID) {
        }
    }
}
