/*
 * Stand-in for RainbowPrt.dll (see rainbowprt.h). Frame, multi-byte fields big-endian:
 * Signature(4) DataType(2) Flags(2) Address(8) Media(1) IPAddress(4) IPPort(2) Type(1)
 * Payload_Length(2) Payload(n) CRC-16/CCITT(2) of all the bytes before it.
 */
#include <string.h>
#include "rainbowprt.h"

static uint16_t crc16(const uint8_t *p, int len)
{
    uint16_t crc = 0xFFFF;
    int i, b;

    for (i = 0; i < len; i++) {
        crc ^= (uint16_t)(p[i] << 8);
        for (b = 0; b < 8; b++)
            crc = (crc & 0x8000) ? (uint16_t)((crc << 1) ^ 0x1021) : (uint16_t)(crc << 1);
    }
    return crc;
}

static void put(uint8_t *p, uint64_t v, int size)
{
    while (size-- > 0) {
        p[size] = (uint8_t)v;
        v >>= 8;
    }
}

static uint64_t get(const uint8_t *p, int size)
{
    uint64_t v = 0;
    int i;

    for (i = 0; i < size; i++)
        v = (v << 8) | p[i];
    return v;
}

uint16_t BuildRainbowData(uint8_t *Buffer, uint16_t DataType, uint64_t Address, uint16_t Flags,
                          const uint8_t *Payload, uint32_t Seed, uint16_t Payload_Length, uint8_t Media,
                          uint32_t IPAddress, uint16_t IPPort, uint8_t UseToken, uint8_t *Token, uint8_t Type)
{
    int n = Payload_Length;

    (void)Seed; (void)UseToken; (void)Token;
    put(Buffer, RNB_SIGNATURE, 4);
    put(Buffer + 4, DataType, 2);
    put(Buffer + 6, Flags, 2);
    put(Buffer + 8, Address, 8);
    Buffer[16] = Media;
    put(Buffer + 17, IPAddress, 4);
    put(Buffer + 21, IPPort, 2);
    Buffer[23] = Type;
    put(Buffer + 24, Payload_Length, 2);
    memcpy(Buffer + RNB_HEADER_LEN, Payload, (size_t)n);
    put(Buffer + RNB_HEADER_LEN + n, crc16(Buffer, RNB_HEADER_LEN + n), 2);
    return (uint16_t)(RNB_HEADER_LEN + n + 2);
}

uint16_t UnpackRainbowData(const uint8_t *Buffer, uint16_t DataLen, rainbow_data *Data, uint32_t Seed,
                           uint8_t *Rnb_Error, uint8_t UseToken, uint8_t *Token)
{
    int n;

    (void)Seed; (void)UseToken; (void)Token;
    if (DataLen < RNB_HEADER_LEN + 2) {
        *Rnb_Error = RNB_ERR_INVALID_HEADER;
        return RNB_ERROR;
    }
    if (get(Buffer, 4) != RNB_SIGNATURE) {
        *Rnb_Error = RNB_ERR_INVALID_SIGN;
        return RNB_ERROR;
    }
    n = (int)get(Buffer + 24, 2);
    if (n > RNB_MAX_PAYLOAD) {
        *Rnb_Error = RNB_ERR_BUFFER_SIZE;
        return RNB_ERROR;
    }
    if (RNB_HEADER_LEN + n + 2 != DataLen) {
        *Rnb_Error = RNB_ERR_INVALID_DATA_LEN;
        return RNB_ERROR;
    }
    if (get(Buffer + RNB_HEADER_LEN + n, 2) != crc16(Buffer, RNB_HEADER_LEN + n)) {
        *Rnb_Error = RNB_ERR_INVALID_CRC;
        return RNB_ERROR;
    }
    Data->Signature = RNB_SIGNATURE;
    Data->DataType = (uint16_t)get(Buffer + 4, 2);
    Data->Flags = (uint16_t)get(Buffer + 6, 2);
    Data->Address = get(Buffer + 8, 8);
    Data->Media = Buffer[16];
    Data->IPAddress = (uint32_t)get(Buffer + 17, 4);
    Data->IPPort = (uint16_t)get(Buffer + 21, 2);
    Data->Type = Buffer[23];
    Data->Payload_Length = (uint16_t)n;
    memcpy(Data->Payload, Buffer + RNB_HEADER_LEN, (size_t)n);
    *Rnb_Error = RNB_ERR_NONE;
    return Data->DataType;
}
