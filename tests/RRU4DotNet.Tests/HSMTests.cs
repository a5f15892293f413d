/*
 * Exercises the HSM commands of CRRU4 and checks the outcomes against
 * System.Security.Cryptography. Tests set AES keys in numbered slots, plain or wrapped, and
 * compare encryption and decryption with .NET's Aes. Others check the lengths of random data and
 * challenges, and run challenge-response authentication with an ECDSA P-256 certificate. Results
 * arrive through handlers that run before each call returns. Refusals such as RF_ParameterError
 * come only through those handlers, so several calls leave their return code unchecked and only
 * the flag is asserted.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using RRU4DotNet;
using Xunit;

namespace RRU4DotNet.Tests
{
    public class HSMTests
    {
        [Fact]
        public void KeySetThenPlaintextEncryptedAndDecryptedBack()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                tResultFlag? enSetFlag = null;
                byte[] rgubCiphertext = null;
                byte[] rgubPlaintext = null;
                pRRU4.SetResultHandlerHSMSetAESKey((s, e) => enSetFlag = e);
                pRRU4.SetResultHandlerHSMEncrypt((s, e, d) => rgubCiphertext = d);
                pRRU4.SetResultHandlerHSMDecrypt((s, e, d) => rgubPlaintext = d);
                // A 16-byte key means AES-128, and key and IV are random each run, so results are
                // compared with .NET's Aes rather than with fixed bytes.
                byte[] rgubKey = RandomNumberGenerator.GetBytes(16);
                byte[] rgubIV = RandomNumberGenerator.GetBytes(16);
                // 21 bytes is not a multiple of the 16-byte block, so padding matters: PKCS7 pads
                // it to 32 bytes of ciphertext.
                byte[] rgubMessage = System.Text.Encoding.ASCII.GetBytes("plaintext of the test");
                // Slot 3, with HSMWA_None so the key is taken as given.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.HSMSetAESKey(3, rgubKey, null, tHSMWrappingAlgorithm.HSMWA_None));
                Assert.Equal(tResultFlag.RF_NoError, enSetFlag);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.HSMEncrypt(3, tAESMode.AESM_CBC, rgubMessage, rgubIV, null));
                // Decrypting with the same slot and IV gives back exactly the 21 bytes, so the
                // padding is removed again.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.HSMDecrypt(3, tAESMode.AESM_CBC, rgubCiphertext, rgubIV, null));
                Assert.Equal(rgubMessage, rgubPlaintext);
                using (Aes pAes = Aes.Create())
                {
                    pAes.Key = rgubKey;
                    // EncryptCbc pads with PKCS7 by default, so equality means the ciphertext is
                    // CBC with PKCS7 padding under the given key and IV.
                    Assert.Equal(pAes.EncryptCbc(rgubMessage, rgubIV), rgubCiphertext);
                }
            }
        }

        [Fact]
        public void WrappedKeyIsUnwrappedAndMissingKeyOrOtherAlgorithmRefused()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                tResultFlag? enSetFlag = null;
                tResultFlag? enEncryptFlag = null;
                byte[] rgubCiphertext = null;
                pRRU4.SetResultHandlerHSMSetAESKey((s, e) => enSetFlag = e);
                pRRU4.SetResultHandlerHSMEncrypt((s, e, d) => { enEncryptFlag = e; rgubCiphertext = d; });
                // 32 bytes, so the local wrapping below is AES-256.
                byte[] rgubWrappingKey = RandomNumberGenerator.GetBytes(32);
                byte[] rgubKey = RandomNumberGenerator.GetBytes(16);
                byte[] rgubMessage = RandomNumberGenerator.GetBytes(20);
                using (Aes pAes = Aes.Create())
                {
                    pAes.Key = rgubWrappingKey;
                    // The 16-byte key is exactly one block, so ECB without padding wraps it into
                    // 16 bytes.
                    byte[] rgubWrappedKey = pAes.EncryptEcb(rgubKey, PaddingMode.None);
                    // No wrapping key yet: a wrapped key cannot be unwrapped.
                    pRRU4.HSMSetAESKey(1, rgubWrappedKey, null, tHSMWrappingAlgorithm.HSMWA_AESECB);
                    Assert.Equal(tResultFlag.RF_ParameterError, enSetFlag);
                    // The wrapping key itself is sent unwrapped.
                    Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.HSMSetWrappingKey(rgubWrappingKey, null, tHSMWrappingAlgorithm.HSMWA_None));
                    // The same wrapped bytes are now unwrapped with the wrapping key into the key
                    // for slot 1.
                    pRRU4.HSMSetAESKey(1, rgubWrappedKey, null, tHSMWrappingAlgorithm.HSMWA_AESECB);
                    Assert.Equal(tResultFlag.RF_NoError, enSetFlag);
                    pRRU4.HSMEncrypt(1, tAESMode.AESM_ECB, rgubMessage, null, null);
                    pAes.Key = rgubKey;
                    // 20 bytes pad to 32 under PKCS7, and matching the local ECB result shows that
                    // slot 1 holds the unwrapped key.
                    Assert.Equal(pAes.EncryptEcb(rgubMessage, PaddingMode.PKCS7), rgubCiphertext);
                }
                // This wrapping algorithm is refused, and slot 2 gets no key, so the encryption
                // with slot 2 below is refused too.
                pRRU4.HSMSetAESKey(2, rgubKey, null, tHSMWrappingAlgorithm.HSMWA_DSMR40);
                Assert.Equal(tResultFlag.RF_ParameterError, enSetFlag);
                pRRU4.HSMEncrypt(2, tAESMode.AESM_ECB, rgubMessage, null, null);
                Assert.Equal(tResultFlag.RF_ParameterError, enEncryptFlag);
                // A refused encryption hands the handler an empty array, not null.
                Assert.Empty(rgubCiphertext);
            }
        }

        [Fact]
        public void RandomDataAndChallengeHaveTheAskedLength()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            {
                byte[] rgubRandomData = null;
                byte[] rgubChallenge = null;
                pRRU4.SetResultHandlerHSMGetRandomData((s, e, d) => rgubRandomData = d);
                pRRU4.SetResultHandlerHSMGetChallenge((s, e, d) => rgubChallenge = d);
                // 37 is not a block multiple, and the reply still has exactly the asked length.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.HSMGetRandomData(37));
                Assert.Equal(37, rgubRandomData.Length);
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.HSMGetChallenge());
                // The challenge length is fixed by HSMChallengeLength and is not chosen by the
                // caller.
                Assert.Equal(StandInReader.HSMChallengeLength, rgubChallenge.Length);
            }
        }

        [Fact]
        public void AuthenticateAcceptsTheRightSignatureOnly()
        {
            StandInReader pReader;
            using (CRRU4 pRRU4 = StandIn.Connect(out pReader))
            using (ECDsa pKey = ECDsa.Create(ECCurve.NamedCurves.nistP256))
            {
                // A self-signed certificate over the P-256 key, valid from one day before to one
                // day after now, so it is valid while the test runs.
                X509Certificate2 pCertificate = new CertificateRequest("CN=HSM test", pKey, HashAlgorithmName.SHA256).CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1));
                tResultFlag? enCertificateFlag = null;
                tResultFlag? enAuthenticateFlag = null;
                byte[] rgubChallenge = null;
                pRRU4.SetResultHandlerHSMSetPublicCertificate((s, e) => enCertificateFlag = e);
                pRRU4.SetResultHandlerHSMGetChallenge((s, e, d) => rgubChallenge = d);
                pRRU4.SetResultHandlerHSMAuthenticate((s, e) => enAuthenticateFlag = e);
                // Only the certificate's DER bytes are sent, and verification later checks
                // signatures against its public key.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.HSMSetPublicCertificate(pCertificate.RawData));
                Assert.Equal(tResultFlag.RF_NoError, enCertificateFlag);
                // The challenge reaches rgubChallenge through the handler, and the return code is
                // not checked.
                pRRU4.HSMGetChallenge();
                // SignData hashes with SHA-256 and, by .NET's default, returns the signature as r
                // and s concatenated in IEEE P1363 form.
                Assert.Equal(tReaderErrorCode.REC_NoError, pRRU4.HSMAuthenticate(pKey.SignData(rgubChallenge, HashAlgorithmName.SHA256)));
                Assert.Equal(tResultFlag.RF_NoError, enAuthenticateFlag);
                // A fresh signature over the challenge that was just used up.
                byte[] rgubSignedOld = pKey.SignData(rgubChallenge, HashAlgorithmName.SHA256);
                // A new challenge replaces the old one, so a valid signature over the old
                // challenge fails verification.
                pRRU4.HSMGetChallenge();
                pRRU4.HSMAuthenticate(rgubSignedOld);
                Assert.Equal(tResultFlag.RF_SignatureVerificationFailed, enAuthenticateFlag);
            }
        }
    }
}
