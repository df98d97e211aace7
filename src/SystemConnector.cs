/*
 * Wraps a native measurement library behind internal static methods. Each method chooses at call
 * time between two identical sets of P/Invoke imports: one bound to the 32-bit library file, one
 * to the 64-bit file. The choice follows the pointer size of the running process. Each wrapper
 * prepares the out variables or string buffers, calls the chosen import, and passes the returned
 * status to CheckError. Only then does it hand back what the native side filled in. CheckError
 * turns any nonzero status into a .NET exception by reading the native error text and switching on
 * the status's top byte. The class keeps no mutable state. The uint handle from Open ties later
 * calls to one device, and the constant blocks hold the numeric ids those calls take for device
 * types, parameters, channels, ranges and trigger or counter modes.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace CeboMsrNet
{
    /// <summary>
    /// Holds only constants, the private imports and stateless wrappers. Nothing is cached between
    /// calls, so the pointer size check runs anew each time.
    /// </summary>
    internal static class SystemConnector
    {
      /// <summary>
      /// These are the file names the DllImport attributes bind to. The runtime loads a library
      /// only when one of its imports is first called. A process that only reaches the 64 imports
      /// therefore never loads the x86 file, and the reverse holds too.
      /// </summary>
      private const string DLLx86 = "cebomsr-1.6-x86.dll";
      private const string DLLx64 = "cebomsr-1.6-x86_64.dll";

      /// <summary>
      /// These device type ids are passed as msrType to BeginEnumerate and BeginEnumerateNetwork,
      /// and GetIdentifier writes one back. They share a high prefix and differ only in the low
      /// bits.
      /// </summary>
      internal const uint
        CeboMsrTypeAll = 0xCEB00000u,
        CeboMsrTypeUsb = 0xCEB00001u,
        CeboMsrTypeCeboLC = 0xCEB00010u,
        CeboMsrTypeCeboStick = 0xCEB00011u;

      /// <summary>
      /// Sets the capacity of every StringBuilder that receives an identifier, version, peripheral
      /// name, port line name or serial number. The error text in CheckError is the one string
      /// sized from a native length instead.
      /// </summary>
      internal const int MaxIdentLength = 1024;

      /// <summary>
      /// These are sequential ids 0 to 8, the only small plain numbers among the uint constants.
      /// They are the kind of value GetDeviceParameter takes as its id argument.
      /// </summary>
      internal const uint 
        CeboParameterSingleEndedCount = 0u,
        CeboParameterDifferentialCount = 1u,
        CeboParameterAnalogOutputCount = 2u,
        CeboParameterDigitalPortCount = 3u,
        CeboParameterCounterCount = 4u,
        CeboParameterTriggerCount = 5u,
        CeboParameterMaxInputFrames = 6u,
        CeboParameterCurrentSourceCount = 7u,
        CeboParameterLedCount = 8u;

      /// <summary>
      /// Digital port ids are consecutive, so port n is CeboMsrIoIdDigitalPort0 + n. For n = 3 that
      /// gives 0xCEB01003u, which is the value of CeboMsrIoIdDigitalPort3.
      /// </summary>
      internal const uint
        CeboMsrIoIdDigitalPort0 = 0xCEB01000u,
        CeboMsrIoIdDigitalPort1 = 0xCEB01001u, CeboMsrIoIdDigitalPort2 = 0xCEB01002u, CeboMsrIoIdDigitalPort3 = 0xCEB01003u,
        CeboMsrIoIdDigitalPort4 = 0xCEB01004u, CeboMsrIoIdDigitalPort5 = 0xCEB01005u, CeboMsrIoIdDigitalPort6 = 0xCEB01006u, CeboMsrIoIdDigitalPort7 = 0xCEB01007u;

      /// <summary>
      /// There are sixteen consecutive single-ended ids, and the last four use hex digits A to F.
      /// Index 12 is CeboMsrIoIdSingleEnded0 + 12 = 0xCEB0110Cu, matching CeboMsrIoIdSingleEnded12.
      /// </summary>
      internal const uint
        CeboMsrIoIdSingleEnded0 = 0xCEB01100u,
        CeboMsrIoIdSingleEnded1 = 0xCEB01101u, CeboMsrIoIdSingleEnded2 = 0xCEB01102u, CeboMsrIoIdSingleEnded3 = 0xCEB01103u,
        CeboMsrIoIdSingleEnded4 = 0xCEB01104u, CeboMsrIoIdSingleEnded5 = 0xCEB01105u, CeboMsrIoIdSingleEnded6 = 0xCEB01106u, CeboMsrIoIdSingleEnded7 = 0xCEB01107u,
        CeboMsrIoIdSingleEnded8 = 0xCEB01108u, CeboMsrIoIdSingleEnded9 = 0xCEB01109u, CeboMsrIoIdSingleEnded10 = 0xCEB0110Au, CeboMsrIoIdSingleEnded11 = 0xCEB0110Bu,
        CeboMsrIoIdSingleEnded12 = 0xCEB0110Cu, CeboMsrIoIdSingleEnded13 = 0xCEB0110Du, CeboMsrIoIdSingleEnded14 = 0xCEB0110Eu, CeboMsrIoIdSingleEnded15 = 0xCEB0110Fu;
      /// <summary>
      /// The eight differential ids follow the same consecutive layout. They start exactly 0x100
      /// above the single-ended block, so the second-lowest byte tells the channel kinds apart.
      /// </summary>
      internal const uint
        CeboMsrIoIdDifferential0 = 0xCEB01200u,
        CeboMsrIoIdDifferential1 = 0xCEB01201u, CeboMsrIoIdDifferential2 = 0xCEB01202u, CeboMsrIoIdDifferential3 = 0xCEB01203u,
        CeboMsrIoIdDifferential4 = 0xCEB01204u, CeboMsrIoIdDifferential5 = 0xCEB01205u, CeboMsrIoIdDifferential6 = 0xCEB01206u, CeboMsrIoIdDifferential7 = 0xCEB01207u;

      /// <summary>
      /// The two analog output ids form the next 0x100 block, after the differential ids.
      /// </summary>
      internal const uint
        CeboMsrIoIdAnalogOutput0 = 0xCEB01300u,
        CeboMsrIoIdAnalogOutput1 = 0xCEB01301u;

      /// <summary>
      /// Range ids of this kind come back from EnumerateRanges and GetAnalogInputParameters, and
      /// SetAnalogInputParameters and the range queries take them. CeboMsrRangeInvalid does not
      /// follow Range3 but sits at low byte 0xFF of the same block.
      /// </summary>
      internal const uint
        CeboMsrRange0 = 0xCEB01400u,
        CeboMsrRange1 = 0xCEB01401u, CeboMsrRange2 = 0xCEB01402u, CeboMsrRange3 = 0xCEB01403u,
        CeboMsrRangeInvalid = 0xCEB014FFu;

      /// <summary>
      /// The counter, trigger and current source ids each take their own 0x100 block after the
      /// analog outputs, with the same consecutive low byte as the channel ids.
      /// </summary>
      internal const uint
        CeboMsrIoIdCounter0 = 0xCEB01500u;

      internal const uint
        CeboMsrIoIdTrigger0 = 0xCEB01600u;

      internal const uint
        CeboMsrCurrentSource0 = 0xCEB01700u,
        CeboMsrCurrentSource1 = 0xCEB01701u;

      /// <summary>
      /// This is the LED id, in the next block after the current sources; SetLed takes ids of this
      /// kind as ioId.
      /// </summary>
      internal const uint
        CeboMsrLedIndicator = 0xCEB01800u;

      /// <summary>
      /// This is a bit value for the mask argument of ResetPeripherals. It is declared int to match
      /// that argument, unlike the uint ids around it.
      /// </summary>
      internal const int
        CeboMsrPeripheralResetMaskInputFifo = 1;

      /// <summary>
      /// These trigger mode ids are for SetTriggerConfig, and GetTriggerConfig returns one. They
      /// are consecutive in their own block.
      /// </summary>
      internal const uint
        CeboMsrTriggerOutputPulse = 0xCEB01900u,
        CeboMsrTriggerOutputAlternating = 0xCEB01901u,
        CeboMsrTriggerInputRisingEdge = 0xCEB01902u,
        CeboMsrTriggerInputFallingEdge = 0xCEB01903u,
        CeboMsrTriggerInputAlternating = 0xCEB01904u;

      /// <summary>
      /// These counter mode ids are for SetCounterConfig, and GetCounterConfig returns one, again
      /// in a block of their own.
      /// </summary>
      internal const uint
        CeboMsrCounterConfigRisingEdge = 0xCEB01A00u,
        CeboMsrCounterConfigFallingEdge = 0xCEB01A01u,
        CeboMsrCounterConfigAlternating = 0xCEB01A02u;

      /// <summary>
      /// Each native entry point is declared twice, with the same EntryPoint and signature, once
      /// per library file; the two differ only in the 86 or 64 suffix. All use the cdecl
      /// convention. CharSet.Ansi makes string and StringBuilder arguments cross as 8-bit ANSI
      /// text.
      /// </summary>
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetErrorLength")]
      private static extern int CeboMsrGetErrorLength86(uint index);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetErrorLength")]
      private static extern int CeboMsrGetErrorLength64(uint index);
      /// <summary>
      /// A StringBuilder is marshaled as a writable character buffer sized from its capacity. That
      /// is why each wrapper creates its builder with an explicit capacity before the call.
      /// </summary>
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetError")]
      private static extern void CeboMsrGetError86(uint index, StringBuilder sb);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetError")]
      private static extern void CeboMsrGetError64(uint index, StringBuilder sb);
      [DllImport(DLLx86, EntryPoint = "CeboMsrGetApiVersion", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
      private static extern uint CeboMsrGetApiVersion86(StringBuilder version);
      [DllImport(DLLx64, EntryPoint = "CeboMsrGetApiVersion", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
      private static extern uint CeboMsrGetApiVersion64(StringBuilder version);
      [DllImport(DLLx86, EntryPoint = "CeboMsrBeginEnumerate", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
      private static extern uint CeboMsrBeginEnumerate86(ref int count, uint msrType);
      [DllImport(DLLx64, EntryPoint = "CeboMsrBeginEnumerate", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
      private static extern uint CeboMsrBeginEnumerate64(ref int count, uint msrType);
      /// <summary>
      /// The hostname is marshaled explicitly as a null-terminated ANSI string, and the port as a
      /// 32-bit int.
      /// </summary>
      [DllImport(DLLx86, EntryPoint = "CeboMsrBeginEnumerateNetwork", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
      private static extern uint CeboMsrBeginEnumerateNetwork86([MarshalAs(UnmanagedType.LPStr)] string hostname, Int32 port, ref int count, uint msrType);
      [DllImport(DLLx64, EntryPoint = "CeboMsrBeginEnumerateNetwork", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
      private static extern uint CeboMsrBeginEnumerateNetwork64([MarshalAs(UnmanagedType.LPStr)] string hostname, Int32 port, ref int count, uint msrType);
      /// <summary>
      /// The identifier and the version text go into two separate buffers. msrType is passed by
      /// reference, so the native side can both read and write it.
      /// </summary>
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetIdentifier")]
      private static extern uint CeboMsrGetIdentifier86(int id, StringBuilder ident, ref uint msrType, StringBuilder version);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetIdentifier")]
      private static extern uint CeboMsrGetIdentifier64(int id, StringBuilder ident, ref uint msrType, StringBuilder version);
      /// <summary>
      /// The identifier goes in as input-only ANSI text, and the new handle comes back through the
      /// ref argument.
      /// </summary>
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrOpen")]
      private static extern uint CeboMsrOpen86(string ident, ref uint handle);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrOpen")]
      private static extern uint CeboMsrOpen64(string ident, ref uint handle);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrClose")]
      private static extern uint CeboMsrClose86(uint handle);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrClose")]
      private static extern uint CeboMsrClose64(uint handle);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrResetDevice")]
      private static extern uint CeboMsrResetDevice86(uint handle);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrResetDevice")]
      private static extern uint CeboMsrResetDevice64(uint handle);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrResetPeripherals")]
      private static extern uint CeboMsrResetPeripherals86(uint handle, int mask);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrResetPeripherals")]
      private static extern uint CeboMsrResetPeripherals64(uint handle, int mask);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetDeviceParameter")]
      private static extern uint CeboMsrGetDeviceParameter86(uint handle, uint id, ref int value);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetDeviceParameter")]
      private static extern uint CeboMsrGetDeviceParameter64(uint handle, uint id, ref int value);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetDigitalPortIoCount")]
      private static extern uint CeboMsrGetDigitalPortIoCount86(uint handle, uint ioId, ref int value);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetDigitalPortIoCount")]
      private static extern uint CeboMsrGetDigitalPortIoCount64(uint handle, uint ioId, ref int value);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetPeripheralName")]
      private static extern uint CeboMsrGetPeripheralName86(uint handle, uint ioId, StringBuilder sb);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetPeripheralName")]
      private static extern uint CeboMsrGetPeripheralName64(uint handle, uint ioId, StringBuilder sb);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetDigitalPortIoName")]
      private static extern uint CeboMsrGetDigitalPortIoName86(uint handle, uint ioId, int io, StringBuilder sb);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetDigitalPortIoName")]
      private static extern uint CeboMsrGetDigitalPortIoName64(uint handle, uint ioId, int io, StringBuilder sb);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrEnumerateRanges")]
      private static extern uint CeboMsrEnumerateRanges86(uint handle, uint ioId, int id, ref uint rangeId);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrEnumerateRanges")]
      private static extern uint CeboMsrEnumerateRanges64(uint handle, uint ioId, int id, ref uint rangeId);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetRangeMinMax")]
      private static extern uint CeboMsrGetRangeMinMax86(uint handle, uint ioId, uint rangeid, ref float minValue, ref float maxValue);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetRangeMinMax")]
      private static extern uint CeboMsrGetRangeMinMax64(uint handle, uint ioId, uint rangeid, ref float minValue, ref float maxValue);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetDefaultAnalogInputInterChannelDelay")]
      private static extern uint CeboMsrGetDefaultAnalogInputInterChannelDelay86(uint handle, uint ioId, uint rangeid, ref int icd);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetDefaultAnalogInputInterChannelDelay")]
      private static extern uint CeboMsrGetDefaultAnalogInputInterChannelDelay64(uint handle, uint ioId, uint rangeid, ref int icd);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetMinAnalogInputInterChannelDelay")]
      private static extern uint CeboMsrGetMinAnalogInputInterChannelDelay86(uint handle, uint ioId, ref int icd);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetMinAnalogInputInterChannelDelay")]
      private static extern uint CeboMsrGetMinAnalogInputInterChannelDelay64(uint handle, uint ioId, ref int icd);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetSerialNumber")]
      private static extern uint CeboMsrGetSerialNumber86(uint handle, StringBuilder sb);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetSerialNumber")]
      private static extern uint CeboMsrGetSerialNumber64(uint handle, StringBuilder sb);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetTemperature")]
      private static extern uint CeboMsrGetTemperature86(uint handle, ref float temp);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetTemperature")]
      private static extern uint CeboMsrGetTemperature64(uint handle, ref float temp);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetLed")]
      private static extern uint CeboMsrSetLed86(uint handle, uint ioId, int state);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetLed")]
      private static extern uint CeboMsrSetLed64(uint handle, uint ioId, int state);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetReferenceCurrent")]
      private static extern uint CeboMsrGetReferenceCurrent86(uint handle, uint ioId, ref float current);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetReferenceCurrent")]
      private static extern uint CeboMsrGetReferenceCurrent64(uint handle, uint ioId, ref float current);

      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetDigitalPortOutputEnableMask")]
      private static extern uint CeboMsrSetDigitalPortOutputEnableMask86(uint handle, uint ioId, int mask);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetDigitalPortOutputEnableMask")]
      private static extern uint CeboMsrSetDigitalPortOutputEnableMask64(uint handle, uint ioId, int mask);

      /// <summary>
      /// cicd receives the inter-channel delay the native side reports after taking icd, the
      /// requested value.
      /// </summary>
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetAnalogInputParameters")]
      private static extern uint CeboMsrSetAnalogInputParameters86(uint handle, uint ioId, uint rangeId, int icd, ref int cicd);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetAnalogInputParameters")]
      private static extern uint CeboMsrSetAnalogInputParameters64(uint handle, uint ioId, uint rangeId, int icd, ref int cicd);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetAnalogInputParameters")]
      private static extern uint CeboMsrGetAnalogInputParameters86(uint handle, uint ioId, ref uint rangeId, ref int icd);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetAnalogInputParameters")]
      private static extern uint CeboMsrGetAnalogInputParameters64(uint handle, uint ioId, ref uint rangeId, ref int icd);

      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetTriggerEnable")]
      private static extern uint CeboMsrSetTriggerEnable86(uint handle, uint ioId, int enabled);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetTriggerEnable")]
      private static extern uint CeboMsrSetTriggerEnable64(uint handle, uint ioId, int enabled);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetTriggerEnable")]
      private static extern uint CeboMsrGetTriggerEnable86(uint handle, uint ioId, ref int enabled);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetTriggerEnable")]
      private static extern uint CeboMsrGetTriggerEnable64(uint handle, uint ioId, ref int enabled);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetTriggerConfig")]
      private static extern uint CeboMsrSetTriggerConfig86(uint handle, uint ioId, uint triggerConfigId);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetTriggerConfig")]
      private static extern uint CeboMsrSetTriggerConfig64(uint handle, uint ioId, uint triggerConfigId);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetTriggerConfig")]
      private static extern uint CeboMsrGetTriggerConfig86(uint handle, uint ioId, ref uint triggerConfigId);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetTriggerConfig")]
      private static extern uint CeboMsrGetTriggerConfig64(uint handle, uint ioId, ref uint triggerConfigId);

      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrResetCounter")]
      private static extern uint CeboMsrResetCounter86(uint handle, uint ioId);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrResetCounter")]
      private static extern uint CeboMsrResetCounter64(uint handle, uint ioId);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetCounterEnable")]
      private static extern uint CeboMsrSetCounterEnable86(uint handle, uint ioId, int enabled);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetCounterEnable")]
      private static extern uint CeboMsrSetCounterEnable64(uint handle, uint ioId, int enabled);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetCounterEnable")]
      private static extern uint CeboMsrGetCounterEnable86(uint handle, uint ioId, ref int enabled);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetCounterEnable")]
      private static extern uint CeboMsrGetCounterEnable64(uint handle, uint ioId, ref int enabled);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetCounterConfig")]
      private static extern uint CeboMsrSetCounterConfig86(uint handle, uint ioId, uint counterConfigId);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetCounterConfig")]
      private static extern uint CeboMsrSetCounterConfig64(uint handle, uint ioId, uint counterConfigId);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetCounterConfig")]
      private static extern uint CeboMsrGetCounterConfig86(uint handle, uint ioId, ref uint counterConfigId);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrGetCounterConfig")]
      private static extern uint CeboMsrGetCounterConfig64(uint handle, uint ioId, ref uint counterConfigId);

      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrCalculateMaxBufferedInputFrames")]
      private static extern uint CeboMsrCalculateMaxBufferedInputFrames86(uint handle, ref int frames);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrCalculateMaxBufferedInputFrames")]
      private static extern uint CeboMsrCalculateMaxBufferedInputFrames64(uint handle, ref int frames);

      /// <summary>
      /// The array is passed together with an explicit element count, because a native pointer
      /// carries no length.
      /// </summary>
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetupInputFrame")]
      private static extern uint CeboMsrSetupInputFrame86(uint handle, uint[] ios, int count);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetupInputFrame")]
      private static extern uint CeboMsrSetupInputFrame64(uint handle, uint[] ios, int count);
      /// <summary>
      /// The frame rate goes in by value, and cfr comes back by reference. externalStarted and
      /// frameCount are plain ints.
      /// </summary>
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrStartDataAcquisition")]
      private static extern uint CeboMsrStartDataAcquisition86(uint handle, int externalStarted, float frameRate, int frameCount, ref float cfr);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrStartDataAcquisition")]
      private static extern uint CeboMsrStartDataAcquisition64(uint handle, int externalStarted, float frameRate, int frameCount, ref float cfr);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrStopDataAcquisition")]
      private static extern uint CeboMsrStopDataAcquisition86(uint handle);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrStopDataAcquisition")]
      private static extern uint CeboMsrStopDataAcquisition64(uint handle);
      /// <summary>
      /// float, int and uint arrays are blittable. The marshaler pins them for the call, so the
      /// native side writes samples straight into the managed arrays.
      /// </summary>
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadBlocking")]
      private static extern uint CeboMsrReadBlocking86(uint handle, float[] vbuffer, int[] buffer, int frameCount);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadBlocking")]
      private static extern uint CeboMsrReadBlocking64(uint handle, float[] vbuffer, int[] buffer, int frameCount);
      /// <summary>
      /// transferred is written by the native side to report how much data a non-blocking read
      /// delivered.
      /// </summary>
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadNonBlocking")]
      private static extern uint CeboMsrReadNonBlocking86(uint handle, float[] vbuffer, int[] buffer, ref int transferred);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadNonBlocking")]
      private static extern uint CeboMsrReadNonBlocking64(uint handle, float[] vbuffer, int[] buffer, ref int transferred);

      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadDigitalPort")]
      private static extern uint CeboMsrReadDigitalPort86(uint handle, uint ioId, ref int value);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadDigitalPort")]
      private static extern uint CeboMsrReadDigitalPort64(uint handle, uint ioId, ref int value);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadAnalogInput")]
      private static extern uint CeboMsrReadAnalogInput86(uint handle, uint ioId, ref float value);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadAnalogInput")]
      private static extern uint CeboMsrReadAnalogInput64(uint handle, uint ioId, ref float value);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadFrame")]
      private static extern uint CeboMsrReadFrame86(uint handle, float[] vbuffer, int[] buffer);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadFrame")]
      private static extern uint CeboMsrReadFrame64(uint handle, float[] vbuffer, int[] buffer);
      /// <summary>
      /// The counter value crosses as a 64-bit integer, so the managed side receives counts wider
      /// than 32 bits without truncation.
      /// </summary>
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadCounter")]
      private static extern uint CeboMsrReadCounter86(uint handle, uint ioId, ref Int64 value);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrReadCounter")]
      private static extern uint CeboMsrReadCounter64(uint handle, uint ioId, ref Int64 value);

      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetupOutputFrame")]
      private static extern uint CeboMsrSetupOutputFrame86(uint handle, uint[] ios, int count);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrSetupOutputFrame")]
      private static extern uint CeboMsrSetupOutputFrame64(uint handle, uint[] ios, int count);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrWriteDigitalPort")]
      private static extern uint CeboMsrWriteDigitalPort86(uint handle, uint ioId, int value);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrWriteDigitalPort")]
      private static extern uint CeboMsrWriteDigitalPort64(uint handle, uint ioId, int value);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrWriteAnalogOutput")]
      private static extern uint CeboMsrWriteAnalogOutput86(uint handle, uint ioId, float value);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrWriteAnalogOutput")]
      private static extern uint CeboMsrWriteAnalogOutput64(uint handle, uint ioId, float value);
      [DllImport(DLLx86, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrWriteFrame")]
      private static extern uint CeboMsrWriteFrame86(uint handle, float[] vbuffer, int[] buffer);
      [DllImport(DLLx64, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CeboMsrWriteFrame")]
      private static extern uint CeboMsrWriteFrame64(uint handle, float[] vbuffer, int[] buffer);

      /// <summary>
      /// This is the shared error path for every wrapper. A zero status returns with no effect, and
      /// any other status always ends in a thrown exception whose message is the native error text
      /// for that code.
      /// </summary>
      private static void CheckError(uint errorCode)
      {
        // Zero is the only status treated as success; even values with an empty top byte, such as
        // 1, count as errors.
        if (errorCode != 0u)
        {
          // Asks the native side how long the text for this code is, so the buffer can be sized
          // before the text is fetched with the same code.
          var length = Is64 ? CeboMsrGetErrorLength64(errorCode) : CeboMsrGetErrorLength86(errorCode);
          var sb = new StringBuilder(length - 1);
          if (Is64)
            CeboMsrGetError64(errorCode, sb);
          else
            CeboMsrGetError86(errorCode, sb);
          var msg = sb.ToString();
          // Only the top byte of the 32-bit status picks the exception type, and the lower 24 bits
          // play no part. For example, 0x40000007 >> 24 is 64, which throws
          // IndexOutOfRangeException.
          switch (errorCode >> 24)
          {
            // Each case matches one exact top byte. A code whose top byte combines bits, such as
            // 0xC0 (192), matches neither 128 nor 64 and falls through to the default.
            case 128u:
              throw new ArgumentException(msg);
            case 64u:
              throw new IndexOutOfRangeException(msg);
            case 32u:
              throw new InvalidOperationException(msg);
            case 16u:
              throw new IOException(msg);
            default:
              // Any top byte other than the four listed lands here, including 0 for codes below
              // 0x01000000. The prefix marks the message as an unmapped status.
              throw new ApplicationException("(internal) Unhandled error: " + msg);
          }
        }
      }

      /// <summary>
      /// This is true in a 64-bit process, where pointers are eight bytes, and selects the 64
      /// imports. CheckError reads it twice per error, once for the length call and once for the
      /// text call.
      /// </summary>
      private static bool Is64 { get { return IntPtr.Size == 8; } }

      /// <summary>
      /// Reads the library version text into a MaxIdentLength buffer. The text is only read after
      /// CheckError passes.
      /// </summary>
      internal static string GetApiVersion()
      {
        var version = new StringBuilder(MaxIdentLength);
        if (Is64) { CheckError(CeboMsrGetApiVersion64(version)); }
        else { CheckError(CeboMsrGetApiVersion86(version)); }
        return version.ToString();
      }

      /// <summary>
      /// count starts at 0 and is overwritten by the native call. As in every wrapper here, the
      /// output is returned only after CheckError passes, so a caller never receives a value from a
      /// failed call.
      /// </summary>
      internal static int BeginEnumerate(uint msrType)
      {
        int count = 0;
        if (Is64) { CheckError(CeboMsrBeginEnumerate64(ref count, msrType)); }
        else { CheckError(CeboMsrBeginEnumerate86(ref count, msrType)); }
        return count;
      }

      /// <summary>
      /// Works like BeginEnumerate but also forwards a hostname and port. The count is read back
      /// the same way.
      /// </summary>
      internal static int BeginEnumerateNetwork(string hostname, int port, uint msrType)
      {
        int count = 0;
        if (Is64) { CheckError(CeboMsrBeginEnumerateNetwork64(hostname, port, ref count, msrType)); }
        else { CheckError(CeboMsrBeginEnumerateNetwork86(hostname, port, ref count, msrType)); }
        return count;
      }

      /// <summary>
      /// Returns the identifier string, which is the form Open accepts, and reports the type and
      /// version through the ref arguments. version is assigned only after CheckError passes, so
      /// after a failure the caller's string is unchanged. msrType is handed straight to the native
      /// call, so its content after a failure is whatever the native side left there.
      /// </summary>
      internal static string GetIdentifier(int id, ref uint msrType, ref string version)
      {
        var ident = new StringBuilder(MaxIdentLength);
        var sb = new StringBuilder(MaxIdentLength);
        if (Is64) { CheckError(CeboMsrGetIdentifier64(id, ident, ref msrType, sb)); }
        else { CheckError(CeboMsrGetIdentifier86(id, ident, ref msrType, sb)); }
        version = sb.ToString();
        return ident.ToString();
      }

      /// <summary>
      /// handle starts at 0 and is returned only on success. It is the value every per-device
      /// wrapper below takes as its first argument.
      /// </summary>
      internal static uint Open(string ident)
      {
        uint handle = 0u;
        if (Is64) { CheckError(CeboMsrOpen64(ident, ref handle)); }
        else { CheckError(CeboMsrOpen86(ident, ref handle)); }
        return handle;
      }

      /// <summary>
      /// The close status goes through CheckError like any other, so Close can throw. The caller's
      /// handle variable is not touched here in either case.
      /// </summary>
      internal static void Close(uint handle)
      {
        if (Is64) { CheckError(CeboMsrClose64(handle)); }
        else { CheckError(CeboMsrClose86(handle)); }
      }

      /// <summary>
      /// Forwards only the handle; the reset itself happens entirely on the native side.
      /// </summary>
      internal static void ResetDevice(uint handle)
      {
        if (Is64) { CheckError(CeboMsrResetDevice64(handle)); }
        else { CheckError(CeboMsrResetDevice86(handle)); }
      }

      /// <summary>
      /// mask is forwarded unchanged. CeboMsrPeripheralResetMaskInputFifo (1) is the one bit value
      /// defined for it in this class.
      /// </summary>
      internal static void ResetPeripherals(uint handle, int mask)
      {
        if (Is64) { CheckError(CeboMsrResetPeripherals64(handle, mask)); }
        else { CheckError(CeboMsrResetPeripherals86(handle, mask)); }
      }

      /// <summary>
      /// Reads one integer parameter chosen by id, for example CeboParameterLedCount (8). value
      /// stays 0 until the native call writes it.
      /// </summary>
      internal static int GetDeviceParameter(uint handle, uint id)
      {
        int value = 0;
        if (Is64) { CheckError(CeboMsrGetDeviceParameter64(handle, id, ref value)); }
        else { CheckError(CeboMsrGetDeviceParameter86(handle, id, ref value)); }
        return value;
      }

      /// <summary>
      /// Returns the number of IO lines the native side reports for the digital port given by ioId.
      /// </summary>
      internal static int GetDigitalPortIoCount(uint handle, uint ioId)
      {
        int value = 0;
        if (Is64) { CheckError(CeboMsrGetDigitalPortIoCount64(handle, ioId, ref value)); }
        else { CheckError(CeboMsrGetDigitalPortIoCount86(handle, ioId, ref value)); }
        return value;
      }

      /// <summary>
      /// Reads the name of the peripheral given by ioId into a MaxIdentLength buffer.
      /// </summary>
      internal static string GetPeripheralName(uint handle, uint ioId)
      {
        var sb = new StringBuilder(MaxIdentLength);
        if (Is64) { CheckError(CeboMsrGetPeripheralName64(handle, ioId, sb)); }
        else { CheckError(CeboMsrGetPeripheralName86(handle, ioId, sb)); }
        return sb.ToString();
      }

      /// <summary>
      /// io picks one line within the port ioId, and both values go to the native call unchecked.
      /// The name is read into a MaxIdentLength buffer.
      /// </summary>
      internal static string GetDigitalPortIoName(uint handle, uint ioId, int io)
      {
        var sb = new StringBuilder(MaxIdentLength);
        if (Is64) { CheckError(CeboMsrGetDigitalPortIoName64(handle, ioId, io, sb)); }
        else { CheckError(CeboMsrGetDigitalPortIoName86(handle, ioId, io, sb)); }
        return sb.ToString();
      }

      /// <summary>
      /// Each call resolves one index id for the channel ioId into a range id. A caller wanting
      /// several ranges calls it once per index.
      /// </summary>
      internal static uint EnumerateRanges(uint handle, uint ioId, int id)
      {
        uint rangeId = 0u;
        if (Is64) { CheckError(CeboMsrEnumerateRanges64(handle, ioId, id, ref rangeId)); }
        else { CheckError(CeboMsrEnumerateRanges86(handle, ioId, id, ref rangeId)); }
        return rangeId;
      }

      /// <summary>
      /// Returns a new two-element float array, with index 0 the minimum and index 1 the maximum,
      /// exposed as IList&lt;float&gt;. Because it is an array, Add and Remove on it throw
      /// NotSupportedException, while setting an element works.
      /// </summary>
      internal static IList<float> GetRangeMinMax(uint handle, uint ioId, uint rangeId)
      {
        float min = 0f, max = 0f;
        if (Is64) { CheckError(CeboMsrGetRangeMinMax64(handle, ioId, rangeId, ref min, ref max)); }
        else { CheckError(CeboMsrGetRangeMinMax86(handle, ioId, rangeId, ref min, ref max)); }
        return new float[] { min, max };
      }

      /// <summary>
      /// Reads the default inter-channel delay for one channel combined with one range id. It is
      /// returned as the native int, with no unit conversion.
      /// </summary>
      internal static int GetDefaultAnalogInputInterChannelDelay(uint handle, uint ioId, uint rangeId)
      {
        var icd = 0;
        if (Is64) { CheckError(CeboMsrGetDefaultAnalogInputInterChannelDelay64(handle, ioId, rangeId, ref icd)); }
        else { CheckError(CeboMsrGetDefaultAnalogInputInterChannelDelay86(handle, ioId, rangeId, ref icd)); }
        return icd;
      }

      /// <summary>
      /// Unlike the default delay, this minimum is queried per channel only, with no range id.
      /// </summary>
      internal static int GetMinAnalogInputInterChannelDelay(uint handle, uint ioId)
      {
        var icd = 0;
        if (Is64) { CheckError(CeboMsrGetMinAnalogInputInterChannelDelay64(handle, ioId, ref icd)); }
        else { CheckError(CeboMsrGetMinAnalogInputInterChannelDelay86(handle, ioId, ref icd)); }
        return icd;
      }

      /// <summary>
      /// Reads the serial number text into a MaxIdentLength buffer.
      /// </summary>
      internal static string GetSerialNumber(uint handle)
      {
        var sb = new StringBuilder(MaxIdentLength);
        if (Is64) { CheckError(CeboMsrGetSerialNumber64(handle, sb)); }
        else { CheckError(CeboMsrGetSerialNumber86(handle, sb)); }
        return sb.ToString();
      }

      /// <summary>
      /// temp starts at 0 and is returned as the float the native call writes.
      /// </summary>
      internal static float GetTemperature(uint handle)
      {
        var temp = 0f;
        if (Is64) { CheckError(CeboMsrGetTemperature64(handle, ref temp)); }
        else { CheckError(CeboMsrGetTemperature86(handle, ref temp)); }
        return temp;
      }

      /// <summary>
      /// The bool is sent as 1 or 0 because the native argument is an int.
      /// </summary>
      internal static void SetLed(uint handle, uint ioId, bool state)
      {
        if (Is64) { CheckError(CeboMsrSetLed64(handle, ioId, state ? 1 : 0)); }
        else { CheckError(CeboMsrSetLed86(handle, ioId, state ? 1 : 0)); }
      }

      /// <summary>
      /// Returns the reference current value for the current source ioId, exactly as the native
      /// float holds it.
      /// </summary>
      internal static float GetReferenceCurrent(uint handle, uint ioId)
      {
        float current = 0f;
        if (Is64) { CheckError(CeboMsrGetReferenceCurrent64(handle, ioId, ref current)); }
        else { CheckError(CeboMsrGetReferenceCurrent86(handle, ioId, ref current)); }
        return current;
      }

      /// <summary>
      /// The enable mask is forwarded unchanged as an int for the port ioId; its bit layout is
      /// defined natively.
      /// </summary>
      internal static void SetDigitalPortOutputEnableMask(uint handle, uint ioId, int mask)
      {
        if (Is64) { CheckError(CeboMsrSetDigitalPortOutputEnableMask64(handle, ioId, mask)); }
        else { CheckError(CeboMsrSetDigitalPortOutputEnableMask86(handle, ioId, mask)); }
      }

      /// <summary>
      /// Sends the requested range and delay together. The result is the delay the native side
      /// writes into interChannelDelayConfigured, which starts at 0, not an echo of
      /// interChannelDelay.
      /// </summary>
      internal static int SetAnalogInputParameters(uint handle, uint ioId, uint rangeId, int interChannelDelay)
      {
        int interChannelDelayConfigured = 0;
        if (Is64) { CheckError(CeboMsrSetAnalogInputParameters64(handle, ioId, rangeId, interChannelDelay, ref interChannelDelayConfigured)); }
        else { CheckError(CeboMsrSetAnalogInputParameters86(handle, ioId, rangeId, interChannelDelay, ref interChannelDelayConfigured)); }
        return interChannelDelayConfigured;
      }

      /// <summary>
      /// One native call yields both settings: the range id is returned, and the delay is written
      /// into the caller's ref variable. That variable's incoming value is passed through to the
      /// native side as well.
      /// </summary>
      internal static uint GetAnalogInputParameters(uint handle, uint ioId, ref int interChannelDelay)
      {
        uint rangeId = 0u;
        if (Is64) { CheckError(CeboMsrGetAnalogInputParameters64(handle, ioId, ref rangeId, ref interChannelDelay)); }
        else { CheckError(CeboMsrGetAnalogInputParameters86(handle, ioId, ref rangeId, ref interChannelDelay)); }
        return rangeId;
      }

      /// <summary>
      /// The bool becomes 1 or 0 for the int argument, matching SetLed.
      /// </summary>
      internal static void SetTriggerEnable(uint handle, uint ioId, bool state)
      {
        if (Is64) { CheckError(CeboMsrSetTriggerEnable64(handle, ioId, state ? 1 : 0)); }
        else { CheckError(CeboMsrSetTriggerEnable86(handle, ioId, state ? 1 : 0)); }
      }


      /// <summary>
      /// Only an exact 1 counts as enabled. A native value of 2 would be returned as false.
      /// </summary>
      internal static bool GetTriggerEnable(uint handle, uint ioId)
      {
        int enabled = 0;
        if (Is64) { CheckError(CeboMsrGetTriggerEnable64(handle, ioId, ref enabled)); }
        else { CheckError(CeboMsrGetTriggerEnable86(handle, ioId, ref enabled)); }
        return enabled == 1;
      }

      /// <summary>
      /// triggerConfigId is expected to be one of the trigger mode ids above; it is forwarded
      /// unchecked.
      /// </summary>
      internal static void SetTriggerConfig(uint handle, uint ioId, uint triggerConfigId)
      {
        if (Is64) { CheckError(CeboMsrSetTriggerConfig64(handle, ioId, triggerConfigId)); }
        else { CheckError(CeboMsrSetTriggerConfig86(handle, ioId, triggerConfigId)); }
      }

      /// <summary>
      /// Returns the trigger mode id the native side writes, starting from 0 if nothing is written.
      /// </summary>
      internal static uint GetTriggerConfig(uint handle, uint ioId)
      {
        uint triggerConfigId = 0u;
        if (Is64) { CheckError(CeboMsrGetTriggerConfig64(handle, ioId, ref triggerConfigId)); }
        else { CheckError(CeboMsrGetTriggerConfig86(handle, ioId, ref triggerConfigId)); }
        return triggerConfigId;
      }

      /// <summary>
      /// Clears the counter given by ioId; nothing is returned besides the CheckError outcome.
      /// </summary>
      internal static void ResetCounter(uint handle, uint ioId)
      {
        if (Is64) { CheckError(CeboMsrResetCounter64(handle, ioId)); }
        else { CheckError(CeboMsrResetCounter86(handle, ioId)); }
      }

      /// <summary>
      /// The bool becomes 1 or 0, as in the other setters.
      /// </summary>
      internal static void SetCounterEnable(uint handle, uint ioId, bool state)
      {
        if (Is64) { CheckError(CeboMsrSetCounterEnable64(handle, ioId, state ? 1 : 0)); }
        else { CheckError(CeboMsrSetCounterEnable86(handle, ioId, state ? 1 : 0)); }
      }


      /// <summary>
      /// As with GetTriggerEnable, only an exact 1 is reported as true.
      /// </summary>
      internal static bool GetCounterEnable(uint handle, uint ioId)
      {
        int enabled = 0;
        if (Is64) { CheckError(CeboMsrGetCounterEnable64(handle, ioId, ref enabled)); }
        else { CheckError(CeboMsrGetCounterEnable86(handle, ioId, ref enabled)); }
        return enabled == 1;
      }

      /// <summary>
      /// counterConfigId is expected to be one of the counter mode ids above; it is forwarded
      /// unchecked.
      /// </summary>
      internal static void SetCounterConfig(uint handle, uint ioId, uint counterConfigId)
      {
        if (Is64) { CheckError(CeboMsrSetCounterConfig64(handle, ioId, counterConfigId)); }
        else { CheckError(CeboMsrSetCounterConfig86(handle, ioId, counterConfigId)); }
      }

      /// <summary>
      /// Returns the counter mode id the native side writes back.
      /// </summary>
      internal static uint GetCounterConfig(uint handle, uint ioId)
      {
        uint counterConfigId = 0u;
        if (Is64) { CheckError(CeboMsrGetCounterConfig64(handle, ioId, ref counterConfigId)); }
        else { CheckError(CeboMsrGetCounterConfig86(handle, ioId, ref counterConfigId)); }
        return counterConfigId;
      }

      /// <summary>
      /// Returns the frame count the native side computes for this handle, starting from 0.
      /// </summary>
      internal static int CalculateMaxBufferedInputFrames(uint handle)
      {
        int count = 0;
        if (Is64) { CheckError(CeboMsrCalculateMaxBufferedInputFrames64(handle, ref count)); }
        else { CheckError(CeboMsrCalculateMaxBufferedInputFrames86(handle, ref count)); }
        return count;
      }

      /// <summary>
      /// The count is taken from ios.Length. A null array therefore throws NullReferenceException
      /// before any native call, and an empty array sends a count of 0.
      /// </summary>
      internal static void SetupInputFrame(uint handle, uint[] ios)
      {
        if (Is64) { CheckError(CeboMsrSetupInputFrame64(handle, ios, ios.Length)); }
        else { CheckError(CeboMsrSetupInputFrame86(handle, ios, ios.Length)); }
      }

      /// <summary>
      /// externalStarted becomes 1 or 0. The returned float is the value the native side writes
      /// into cfr, which starts at 0, rather than frameRate itself.
      /// </summary>
      internal static float StartDataAcquisition(uint handle, bool externalStarted, float frameRate, Int32 frameCount)
      {
        float cfr = 0f;
        if (Is64) { CheckError(CeboMsrStartDataAcquisition64(handle, externalStarted ? 1 : 0, frameRate, frameCount, ref cfr)); }
        else { CheckError(CeboMsrStartDataAcquisition86(handle, externalStarted ? 1 : 0, frameRate, frameCount, ref cfr)); }
        return cfr;
      }

      /// <summary>
      /// Forwards only the handle, pairing with StartDataAcquisition on the same handle.
      /// </summary>
      internal static void StopDataAcquisition(uint handle)
      {
        if (Is64) { CheckError(CeboMsrStopDataAcquisition64(handle)); }
        else { CheckError(CeboMsrStopDataAcquisition86(handle)); }
      }

      /// <summary>
      /// Both buffers go straight to the native call along with frameCount. Their lengths are not
      /// compared with frameCount here, so sizing them for the configured input frame falls to the
      /// caller.
      /// </summary>
      internal static void ReadBlocking(uint handle, float[] vbuffer, int[] buffer, int frameCount)
      {
        if (Is64) { CheckError(CeboMsrReadBlocking64(handle, vbuffer, buffer, frameCount)); }
        else { CheckError(CeboMsrReadBlocking86(handle, vbuffer, buffer, frameCount)); }
      }

      /// <summary>
      /// Returns the amount the native side reports as transferred. A zero status with nothing
      /// transferred returns 0 without throwing.
      /// </summary>
      internal static int ReadNonBlocking(uint handle, float[] vbuffer, int[] buffer)
      {
        int transferred = 0;
        if (Is64) { CheckError(CeboMsrReadNonBlocking64(handle, vbuffer, buffer, ref transferred)); }
        else { CheckError(CeboMsrReadNonBlocking86(handle, vbuffer, buffer, ref transferred)); }
        return transferred;
      }

      /// <summary>
      /// Reads the current state of the digital port ioId as one int.
      /// </summary>
      internal static int ReadDigitalPort(uint handle, uint ioId)
      {
        int value = 0;
        if (Is64) { CheckError(CeboMsrReadDigitalPort64(handle, ioId, ref value)); }
        else { CheckError(CeboMsrReadDigitalPort86(handle, ioId, ref value)); }
        return value;
      }

      /// <summary>
      /// Reads one analog value from ioId as a float.
      /// </summary>
      internal static float ReadAnalogInput(uint handle, uint ioId)
      {
        float value = 0f;
        if (Is64) { CheckError(CeboMsrReadAnalogInput64(handle, ioId, ref value)); }
        else { CheckError(CeboMsrReadAnalogInput86(handle, ioId, ref value)); }
        return value;
      }

      /// <summary>
      /// Fills the two buffers with a single frame. As with the streaming reads, buffer lengths are
      /// not checked here.
      /// </summary>
      internal static void ReadFrame(uint handle, float[] vbuffer, int[] buffer)
      {
        if (Is64) { CheckError(CeboMsrReadFrame64(handle, vbuffer, buffer)); }
        else { CheckError(CeboMsrReadFrame86(handle, vbuffer, buffer)); }
      }

      /// <summary>
      /// value starts at 0L and holds the full 64-bit count the native side writes.
      /// </summary>
      internal static Int64 ReadCounter(uint handle, uint ioId)
      {
        Int64 value = 0L;
        if (Is64) { CheckError(CeboMsrReadCounter64(handle, ioId, ref value)); }
        else { CheckError(CeboMsrReadCounter86(handle, ioId, ref value)); }
        return value;
      }

      /// <summary>
      /// Works like SetupInputFrame: the count comes from ios.Length, so a null array throws before
      /// the native call.
      /// </summary>
      internal static void SetupOutputFrame(uint handle, uint[] ios)
      {
        if (Is64) { CheckError(CeboMsrSetupOutputFrame64(handle, ios, ios.Length)); }
        else { CheckError(CeboMsrSetupOutputFrame86(handle, ios, ios.Length)); }
      }

      /// <summary>
      /// value is sent as an int for the port ioId.
      /// </summary>
      internal static void WriteDigitalPort(uint handle, uint ioId, int value)
      {
        if (Is64) { CheckError(CeboMsrWriteDigitalPort64(handle, ioId, value)); }
        else { CheckError(CeboMsrWriteDigitalPort86(handle, ioId, value)); }
      }

      /// <summary>
      /// value is forwarded as a float to the analog output ioId.
      /// </summary>
      internal static void WriteAnalogOutput(uint handle, uint ioId, float value)
      {
        if (Is64) { CheckError(CeboMsrWriteAnalogOutput64(handle, ioId, value)); }
        else { CheckError(CeboMsrWriteAnalogOutput86(handle, ioId, value)); }
      }

      /// <summary>
      /// Sends one frame from the two buffers, which are passed unchecked as in ReadFrame.
      /// </summary>
      internal static void WriteFrame(uint handle, float[] vbuffer, int[] buffer)
      {
        if (Is64) { CheckError(CeboMsrWriteFrame64(handle, vbuffer, buffer)); }
        else { CheckError(CeboMsrWriteFrame86(handle, vbuffer, buffer)); }
      }
    }
}
