/*
 * Numbers trace formats in three bands: input formats take 0x00 to 0x0E, output formats are
 * grouped by their second byte (0x1xx, 0x2xx, 0x3xx, 0x4xx, 0x5xx), and modifiers sit in bits 16
 * and 17 above every other value.
 */
namespace selraren
{
public enum TraceFmt {
  // Input
  None = 0x00,
  EyeSDN_Q931 = 0x01,
  PCAP=0x02,
  Toshiba=0x03,
  TRM         = 0x04,
  TRN         = 0x05,
  Actris      = 0x06,
  RF5=0x07,
  EYELOG=0x08,
  EyeSDN_PPP=0x09,
  EyeSDN_SS7=0x0A,
  EyeSDN_SS7_FISU=0x0B,
  EyeSDN_BACNET=0x0c,
  EyeSDN_ATM = 0x0d,
  EyeSDN_V5_EF = 0x0e,


  // Output
  RAW            = 0x100,
  WAV_G711       = 0x101,
  WAV_PCM        = 0x102,
  WAV_MP3        = 0x103,
  WAV_GSM        = 0x104,
  WAV_MP3HQ      = 0x105,
  DTMF           = 0x106,
  T4             = 0x200,
  PDF            = 0x201,
  CSV            = 0x300,
  DSS1           = 0x400,
  DASS2          = 0x401,
  DPNSS          = 0x402,
  CAS_MFC_R2     = 0x403,
  SS7            = 0x404,
  DSS1_EARLY_MEDIA= 0x405,
  MCDN		 = 0x406,
  ISDN_VOX       = 0x407,
  POTS           = 0x500,
  VOX_MODE       = 0x501,
  SOHO_PBX_50HZ  = 0x502,
  POTS_50HZ      = 0x503,
  SOHO_PBX       = 0x504,
  HIVOLT         = 0x505,
  // Modifierer    
  STEREO         = 0x000000, 
  MONO           = 0x010000,
  TE             = 0x020000, 
  /// <summary>
  /// NT equals MONO | TE (0x010000 | 0x020000), so a bit test for either modifier also matches NT.
  /// </summary>
  NT             = 0x030000
};
 
}
