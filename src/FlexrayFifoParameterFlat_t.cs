using System;

namespace csFRDemoSlotMonitor
{
    /// <summary>
    /// Blaster Data Receive FIFO parameter structure (flat layout)
    /// Must ensure the data structure is correctly defined.
    /// According to C structure:
    /// typedef struct FlexrayFifoParameterFlat_t {
    ///   fr_u16 messageIdAccVal;
    ///   fr_u16 messageIdAccMask;
    ///   fr_u16 frameIdRejVal;
    ///   fr_u16 frameIdRejMask;
    ///   fr_u8 rangeFilter1Enable;
    ///   fr_u16 rangeFilter1Upper;
    ///   fr_u16 rangeFilter1Lower;
    ///   fr_u8 rangeFilter1Mode;
    ///   fr_u8 rangeFilter2Enable;
    ///   fr_u16 rangeFilter2Upper;
    ///   fr_u16 rangeFilter2Lower;
    ///   fr_u8 rangeFilter2Mode;
    ///   fr_u8 rangeFilter3Enable;
    ///   fr_u16 rangeFilter3Upper;
    ///   fr_u16 rangeFilter3Lower;
    ///   fr_u8 rangeFilter3Mode;
    ///   fr_u8 rangeFilter4Enable;
    ///   fr_u16 rangeFilter4Upper;
    ///   fr_u16 rangeFilter4Lower;
    ///   fr_u8 rangeFilter4Mode;
    /// } FlexrayFifoParameterFlat_t;
    /// </summary>
    internal struct FlexrayFifoParameterFlat_t
    {
        /// <summary>
        /// Field order must match the C struct, since default sequential layout marshals fields in
        /// declaration order; reordering shifts every later offset.
        /// </summary>
        public UInt16 messageIdAccVal;
        public UInt16 messageIdAccMask;
        public UInt16 frameIdRejVal;
        public UInt16 frameIdRejMask;
        /// <summary>
        /// Under default 2-byte alignment, one padding byte follows this enable, putting
        /// rangeFilter1Upper at offset 10. Later Mode/Enable byte pairs share one aligned slot and
        /// need no padding.
        /// </summary>
        public byte rangeFilter1Enable;
        public UInt16 rangeFilter1Upper;
        public UInt16 rangeFilter1Lower;
        public byte rangeFilter1Mode;
        public byte rangeFilter2Enable;
        public UInt16 rangeFilter2Upper;
        public UInt16 rangeFilter2Lower;
        public byte rangeFilter2Mode;
        public byte rangeFilter3Enable;
        public UInt16 rangeFilter3Upper;
        public UInt16 rangeFilter3Lower;
        public byte rangeFilter3Mode;
        public byte rangeFilter4Enable;
        public UInt16 rangeFilter4Upper;
        public UInt16 rangeFilter4Lower;
        /// <summary>
        /// Ends at offset 32, so the struct size is 34 bytes, including one trailing padding byte.
        /// </summary>
        public byte rangeFilter4Mode;
    }
}
