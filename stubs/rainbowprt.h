/*
 * Stand-in for RainbowPrt.dll, the library that builds and checks the units' frames (built as
 * libRainbowPrt.so, and into the stand-in unit). The struct matches frmMain.rainbow_data field
 * for field.
 */
#ifndef RAINBOWPRT_H
#define RAINBOWPRT_H

#include <stdint.h>

#define RNB_MAX_PAYLOAD 2048
#define RNB_HEADER_LEN 26
#define RNB_SIGNATURE 0x524E4201u

#define RNB_ERROR 0x0000
#define RNB_ACK 0x0006
#define RNB_LOCAL_SET_MAC 0x0011
#define RNB_LOCAL_TEST 0x0012
#define RNB_LOCAL_RESET_DEFAULT 0x0013
#define RNB_LOCAL_ANSWER 0x0017
#define RNB_LOCAL_GET_CAMERA_PARAM 0x0025
#define RNB_LOCAL_CAMERA_REQUEST 0x0026
#define RNB_IMAGE_STREAM_REQUEST 0x0027

#define RNB_ERR_NONE 0x00
#define RNB_ERR_INVALID_CRC 0x01
#define RNB_ERR_INVALID_SIGN 0x02
#define RNB_ERR_INVALID_HEADER 0x03
#define RNB_ERR_BUFFER_SIZE 0x06
#define RNB_ERR_INVALID_DATA_LEN 0x08

typedef struct {
    uint64_t Address;
    uint8_t Payload[RNB_MAX_PAYLOAD];
    uint16_t Payload_Length;
    uint32_t Signature;
    uint16_t DataType;
    uint16_t Flags;
    uint8_t Media;
    uint32_t IPAddress;
    uint16_t IPPort;
    uint8_t Type;
} rainbow_data;

/* Seed, UseToken and Token are ignored. */
uint16_t BuildRainbowData(uint8_t *Buffer, uint16_t DataType, uint64_t Address, uint16_t Flags,
                          const uint8_t *Payload, uint32_t Seed, uint16_t Payload_Length, uint8_t Media,
                          uint32_t IPAddress, uint16_t IPPort, uint8_t UseToken, uint8_t *Token, uint8_t Type);
uint16_t UnpackRainbowData(const uint8_t *Buffer, uint16_t DataLen, rainbow_data *Data, uint32_t Seed,
                           uint8_t *Rnb_Error, uint8_t UseToken, uint8_t *Token);

#endif
