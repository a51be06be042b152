/*
 * Three-valued enumeration for marking a call to be related, unrelated, or left unchanged.
 */
using JulMar.Atapi;

namespace com.selraren.tapiConnector
{
    public enum CallAction { RelateCall, UnrelateCall, Nothing };
}
