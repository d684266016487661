using System;
using System.Windows.Forms;

namespace csFRDemoSlotMonitor
{
    /// <summary>
    /// The byte fields here serve as flags, with 0 meaning false and any other value meaning true.
    /// </summary>
    struct FlexrayMsgBufferParameter_t
    {
        public byte msgBufferID; // message buffer id,
        public ushort frameID; // frame id, 0~2048
        public byte PPI; //Payload Preamble Indicator flag, true for network management, false for PDU
        /// <summary>
        /// This counts 2-byte words, so a value of 8 means 16 bytes.
        /// </summary>
        public byte payloadLength; //payload length, unit: 2 bytes
        public byte isTx; // message buffer type, 1-TX(Transmit) buffer, 0-RX(Receive) buffer
        public byte channelA; // true: message buffer for channel A; false: not for channel A
        public byte channelB; // true: message buffer for channel B; false: not for channel B
        public byte baseCycle; // Cycle code, tx only, valid when RepetitionCycle != 0
        public byte repetitionCycle; // repetition code, tx only, range[1, 2, 4, 8, 16 32 64], 0:send only once
        public byte repeatTx; //TX repeated times, for multiplexed transmission, indicated in the Communication configuration file, 0~16
    };

    struct FlexrayNodeParameter_t
    {
        // General
        public UInt32 pdListenTimeout; // unit: 10us
        public byte pMacroInitialOffsetA; // unit: mt, offset of MacroTick in ChannelA, relative to rate correction, [2, 63]
        public byte pMacroInitialOffsetB; // unit: mt, offset of MacroTick in ChannelB, relative to offset correction, [2, 63]
        public byte pPayloadLengthDynMax; // unit: 2 bytes, [0, 64]
        public byte pAllowHaltDueToClock;
        public byte pAllowPassiveToActive; // zero for passive sync,[0, 31]
        public byte pClusterDriftDamping;
        public UInt16 pdAcceptedStartupRange;
        public UInt16 pDelayCompensationA;
        public UInt16 pDelayCompensationB;
        public UInt16 pKeySlotId;
        public byte pKeySlotUsedForStartup;
        public byte pKeySlotUsedForSync;
        public UInt16 pLatestTx; // max Macrotick for the latest byte tx
        public byte pMicroInitialOffsetA; // offset of Microtick in ChannelA, relative to rate correction 
        public byte pMicroInitialOffsetB; // offset of Microtick in ChannelB, relative to offset correction
        public UInt32 pMicroPerCycle; // Microticks per communication cycle
        public UInt32 pdMaxDrift; // max drift between coldstart node and other nodes ;
        public byte pMicroPerMacroNom; // Nominal number of Microticks in a Macrotick
        public UInt16 pRateCorrectionOut;
        public UInt16 pOffsetCorrectionOut;
        public byte pSingleSlotEnabled; // true: only to Key Slot, no communications can be received or transmitted until allow coldstart 
        public byte pWakeupChannel; // Channel A or B to Tx/Rx wakeup pattern
        public byte pWakeupPattern; // wakeup pattern
        public UInt16 pDecodingCorrection;
        public UInt16 keySlotHeaderCrc;

        public byte pExternOffsetCorrection;
        public byte pExternRateCorrection;
    };

    struct FlexrayRangeFilter_t
    {
        public byte rangeFilterEnable; // enable range filters
        public UInt16 rangeFilterUpper; //upper limit of range filters, [0, 2047]
        public UInt16 rangeFilterLower; //lower limit of range filters, [0, 2047]
        /// <summary>
        /// The mode decides whether frame IDs between rangeFilterLower and rangeFilterUpper are
        /// kept or dropped.
        /// </summary>
        public byte rangeFilterMode; //filter mode, [0: filter out out-range, 1: filter in-range]
    };

    struct FlexrayReplayPacketHeader_t
    {
        public UInt16 frameID;
        public UInt32 cycleOffset; // 0~16799 cycles
        public byte cycleCount; // the target cycleCount of injected frame
        public byte PPI; // PPI indicator
        /// <summary>
        /// The real data length is (payloadLength &lt;&lt; 1). For example, a payloadLength of 10
        /// means 20 bytes of data.
        /// </summary>
        public byte payloadLength; // payload length, the least bit represent 2 bytes, real data length = (payloadLength << 1)
    }; // a replay event (a FlexRay frame) data structure

    /// <summary>
    /// The numeric values are fixed, so do not renumber them, because state values are compared as
    /// raw numbers.
    /// </summary>
    enum Fr_POC_state_type
    {
        FR_POCSTATE_DEFAULT_CONFIG = 0x0,   /* Default Config Mode state                      */
        FR_POCSTATE_CONFIG = 0x1,   /* Config Mode state                              */
        FR_POCSTATE_WAKEUP = 0x2,   /* Wakeup state                                   */
        FR_POCSTATE_READY = 0x3,   /* Ready state                                    */
        FR_POCSTATE_NORMAL_PASSIVE = 0x4,   /* Normal, NORMAL_PASSIVE sub-state (slotMode=SINGLE) or
                                         * pseudo-asynchronous sub-state (slotMode=ALL_PENDING)                   */
        FR_POCSTATE_NORMAL_ACTIVE = 0x5,   /* Normal, NORMAL_ACTIVE sub-state                */
        FR_POCSTATE_HALT = 0x6,   /* Halt state                                     */
        FR_POCSTATE_STARTUP = 0x7    /* Startup state                                  */
    };

    /// <summary>
    /// These are plain sequential structs shared with the driver, so field order and field widths
    /// set the layout. Reordering fields or changing a byte to a UInt16 shifts every later offset.
    /// </summary>
    struct uFlexrayFrameHead_t
    {
        public UInt32 serial_number;
        public UInt32 timestamp_s;
        public UInt32 timestamp_us;

        /* frame head */
        public byte payloadPreambleIndicator;
        public byte nullFrameIndicator;
        public byte syncFrameIndicator;
        public byte startupFrameIndicator;

        public UInt16 frameID;
        /// <summary>
        /// The channel is a bit mask, so a frame seen on both channels has bits 0 and 1 set, giving
        /// the value 3.
        /// </summary>
        public byte Channel; //bit0-ChA, (bit0+bit1)-ChAB
        public byte cycleCount;
        public byte payloadLength;
        public UInt16 headerCrc;
        public UInt16 slotStatus;// typical POC state
    };

    /// <summary>
    /// This has the same leading fields, in the same order, as uFlexrayFrameHead_t, followed by the
    /// payload. Keep the two field lists in step so that a header read matches the start of a full
    /// frame.
    /// </summary>
    unsafe struct uFlexrayFrame_t
    {
        public UInt32 serial_number;
        public UInt32 timestamp_s;
        public UInt32 timestamp_us;

        /* frame head */
        public byte payloadPreambleIndicator;
        public byte nullFrameIndicator;
        public byte syncFrameIndicator;
        public byte startupFrameIndicator;

        public UInt16 frameID;
        public byte Channel;
        public byte cycleCount;
        public byte payloadLength;
        public UInt16 headerCrc;
        public UInt16 slotStatus;// typical POC state

        /* fixed element */
        public fixed ushort data[128];
    }


}
