/*
 * Compares a computed MD5 digest, passed as a byte array, with expected hex text; an empty
 * expectation or one of 32 zeros passes without comparing.
 */
using System;

namespace com.selraren.CallBrowser {
    public class Fingerprint {

        public static bool Check(object calculatedMd5, string expectedMd5) {
            if (!string.IsNullOrEmpty(expectedMd5)) {
                if (expectedMd5 != "00000000000000000000000000000000") {
                    // For example, bytes {0xAB, 0x01} become "AB-01" and then "ab01", so letter
                    // case does not matter.
                    if (!BitConverter.ToString((byte[])calculatedMd5).Replace("-", "").ToLower().Equals(expectedMd5.ToLower())) {
                        return false;
                    }
                }
            }            
            return true;
        }
    }
}
