/*
 * Round-trips a map-info message, which holds a list of nested player messages, through
 * PBConvert's encode and decode. It also checks that the decoded object reaches the handler that
 * the packet factory registers for its op code. SmallMap builds the shared fixture, and both tests
 * encode and decode it under the same code, so the two directions have to agree. The handler test
 * swaps a static callback in and always clears it again in a finally block.
 */
using CysaVel;
using CysaVel.PB;
using Xunit;

// The socket layer hands each frame to PBConvert.toObject with its op code, then the main socket
// controller asks PacketFactoryManagerInstance for the code's handler and calls RecieveHandler.
public class ProtocolTests
{
    static SCWarSmallMapInfo SmallMap()
    {
        SCWarSmallMapInfo msg = new SCWarSmallMapInfo();
        foreach (int country in new[] { 1, 3 })
        {
            ScenePlayerSmallInfo p = new ScenePlayerSmallInfo();
            // The guid is beyond the int range, so 9000000000 + 3 = 9000000003 checks that 64-bit
            // fields survive encoding.
            p.guid = 9000000000L + country;
            p.country = country;
            p.scenePosition = new ScenePosition();
            // Country 1 gives 12.5 and country 3 gives 37.5, the value read back from the second
            // entry.
            p.scenePosition.posX = 12.5f * country;
            p.scenePosition.posZ = -4f;
            msg.playerSmallInfos.Add(p);
        }
        return msg;
    }

    [Fact]
    public void MessageWithListOfNestedMessagesComesBackWhole()
    {
        // The same op code must be used to decode, because toObject picks the message type from
        // the code alone.
        byte[] bytes = PBConvert.toBytes(OpDefine.SCWarSmallMapInfo, SmallMap());

        SCWarSmallMapInfo back = Assert.IsType<SCWarSmallMapInfo>(PBConvert.toObject(OpDefine.SCWarSmallMapInfo, bytes));
        Assert.Equal(2, back.playerSmallInfos.Count);
        Assert.Equal(9000000003L, back.playerSmallInfos[1].guid);
        Assert.Equal(3, back.playerSmallInfos[1].country);
        Assert.Equal(37.5f, back.playerSmallInfos[1].scenePosition.posX);
        Assert.Equal(-4f, back.playerSmallInfos[0].scenePosition.posZ);
        // A code no table knows decodes to nothing.
        Assert.Null(PBConvert.toObject(1, bytes));
    }

    [Fact]
    public void DecodedPacketReachesTheHandlerRegisteredForItsCode()
    {
        PacketFactoryManagerInstance factory = new PacketFactoryManagerInstance();
        factory.Init();
        byte[] frame = PBConvert.toBytes(OpDefine.SCWarSmallMapInfo, SmallMap());
        object seen = null;
        // s_callback is static and shared by every test, so the finally block resets it to null
        // whether or not the asserts pass.
        SCWarSmallMapInfoHandler.s_callback = o => seen = o;
        try
        {
            // The factory is looked up by the enum, while packetProtoID holds the plain int code,
            // which is why the next assert compares against OpDefine.
            Ipacket handler = factory.GetPacketHandler((OpDefineEnum)OpDefine.SCWarSmallMapInfo);
            Assert.IsType<SCWarSmallMapInfoHandler>(handler);
            Assert.Equal(OpDefine.SCWarSmallMapInfo, handler.packetProtoID);
            // The handler receives the decoded object, as the socket controller would pass it.
            handler.RecieveHandler(PBConvert.toObject(OpDefine.SCWarSmallMapInfo, frame));
        }
        finally
        {
            SCWarSmallMapInfoHandler.s_callback = null;
        }

        SCWarSmallMapInfo got = Assert.IsType<SCWarSmallMapInfo>(seen);
        Assert.Equal(1, got.playerSmallInfos[0].country);
        // A code with no registered handler yields null rather than an exception.
        Assert.Null(factory.GetPacketHandler(OpDefineEnum.CSHeartBeat));
    }
}
