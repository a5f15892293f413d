// Stand-in for the reader device, continued: its security module (HSM). Not the real device:
// it keeps the AES keys per key index, the wrapping key, the public certificate and the last
// challenge handed out, and does the work with .NET's own cryptography.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

public sealed partial class StandInReader
{
    /// <summary>
    /// The length in bytes of the challenge the security module hands out.
    /// </summary>
    public const int HSMChallengeLength = 16;

    readonly Dictionary<byte, byte[]> m_rgrgubHSMAESKeys = new Dictionary<byte, byte[]>();
    byte[] m_rgubHSMWrappingKey;
    X509Certificate2 m_pHSMCertificate;
    byte[] m_rgubHSMChallenge;

    /// <summary>
    /// The key taken as given (HSMWA_None) or unwrapped with the wrapping key (HSMWA_AESECB);
    /// null for any other algorithm, a missing wrapping key or no valid AES key.
    /// </summary>
    byte[] HSMUnwrap(byte[] rgubKey, tHSMWrappingAlgorithm enHSMWrappingAlgorithm)
    {
        if (enHSMWrappingAlgorithm == tHSMWrappingAlgorithm.HSMWA_AESECB && m_rgubHSMWrappingKey != null && rgubKey.Length % 16 == 0)
        {
            using (Aes pAes = Aes.Create())
            {
                pAes.Key = m_rgubHSMWrappingKey;
                rgubKey = pAes.DecryptEcb(rgubKey, PaddingMode.None);
            }
        }
        else if (enHSMWrappingAlgorithm != tHSMWrappingAlgorithm.HSMWA_None)
        {
            return null;
        }
        return rgubKey.Length == 16 || rgubKey.Length == 24 || rgubKey.Length == 32 ? rgubKey : null;
    }

    internal tResultFlag HSMSetWrappingKey(byte[] rgubWrappingKey, tHSMWrappingAlgorithm enHSMWrappingAlgorithm)
    {
        lock (csState)
        {
            byte[] rgubKey = HSMUnwrap(rgubWrappingKey, enHSMWrappingAlgorithm);
            if (rgubKey == null)
            {
                return tResultFlag.RF_ParameterError;
            }
            m_rgubHSMWrappingKey = rgubKey;
            return tResultFlag.RF_NoError;
        }
    }

    internal tResultFlag HSMSetAESKey(byte ubKeyIndex, byte[] rgubAESKey, tHSMWrappingAlgorithm enHSMWrappingAlgorithm)
    {
        lock (csState)
        {
            byte[] rgubKey = HSMUnwrap(rgubAESKey, enHSMWrappingAlgorithm);
            if (rgubKey == null)
            {
                return tResultFlag.RF_ParameterError;
            }
            m_rgrgubHSMAESKeys[ubKeyIndex] = rgubKey;
            return tResultFlag.RF_NoError;
        }
    }

    /// <summary>
    /// Encrypts or decrypts with the key of the index (diversified by AES-128-CMAC over the
    /// diversification data, if any) in the AES mode given, PKCS#7 padded.
    /// </summary>
    internal tResultFlag HSMCrypt(bool bEncrypt, byte ubKeyIndex, tAESMode enAESMode, byte[] rgubInput, byte[] rgubIV, byte[] rgubDiversification, out byte[] rgubOutput)
    {
        rgubOutput = null;
        byte[] rgubKey;
        lock (csState)
        {
            if (!m_rgrgubHSMAESKeys.TryGetValue(ubKeyIndex, out rgubKey) || (enAESMode != tAESMode.AESM_ECB && enAESMode != tAESMode.AESM_CBC))
            {
                return tResultFlag.RF_ParameterError;
            }
        }
        try
        {
            using (Aes pAes = Aes.Create())
            {
                pAes.Key = rgubDiversification.Length != 0 ? AES128CMAC(rgubKey, rgubDiversification) : rgubKey;
                if (enAESMode == tAESMode.AESM_ECB)
                {
                    rgubOutput = bEncrypt ? pAes.EncryptEcb(rgubInput, PaddingMode.PKCS7) : pAes.DecryptEcb(rgubInput, PaddingMode.PKCS7);
                }
                else
                {
                    rgubOutput = bEncrypt ? pAes.EncryptCbc(rgubInput, rgubIV, PaddingMode.PKCS7) : pAes.DecryptCbc(rgubInput, rgubIV, PaddingMode.PKCS7);
                }
            }
        }
        catch (Exception e) when (e is CryptographicException || e is ArgumentException)
        {
            return tResultFlag.RF_ParameterError;
        }
        return tResultFlag.RF_NoError;
    }

    /// <summary>
    /// AES-CMAC (RFC 4493) of the data under the key.
    /// </summary>
    static byte[] AES128CMAC(byte[] rgubKey, byte[] rgubData)
    {
        using (Aes pAes = Aes.Create())
        {
            pAes.Key = rgubKey;
            int iLast = (rgubData.Length - 1) / 16 * 16;
            bool bComplete = rgubData.Length != 0 && rgubData.Length % 16 == 0;
            byte[] rgubSubkey = pAes.EncryptEcb(new byte[16], PaddingMode.None);
            for (int n = bComplete ? 1 : 2; n > 0; n--)
            {
                byte ubCarry = (byte)(rgubSubkey[0] >> 7);
                for (int i = 0; i < 15; i++)
                {
                    rgubSubkey[i] = (byte)((rgubSubkey[i] << 1) | (rgubSubkey[i + 1] >> 7));
                }
                rgubSubkey[15] = (byte)((rgubSubkey[15] << 1) ^ (ubCarry * 0x87));
            }
            byte[] rgubMessage = new byte[iLast + 16];
            Array.Copy(rgubData, rgubMessage, rgubData.Length);
            if (!bComplete)
            {
                rgubMessage[rgubData.Length] = 0x80;
            }
            for (int i = 0; i < 16; i++)
            {
                rgubMessage[iLast + i] ^= rgubSubkey[i];
            }
            return pAes.EncryptCbc(rgubMessage, new byte[16], PaddingMode.None).AsSpan(iLast).ToArray();
        }
    }

    /// <summary>
    /// A new challenge, which replaces the last one handed out.
    /// </summary>
    internal byte[] HSMGetChallenge()
    {
        lock (csState)
        {
            m_rgubHSMChallenge = RandomNumberGenerator.GetBytes(HSMChallengeLength);
            return m_rgubHSMChallenge;
        }
    }

    /// <summary>
    /// Takes a DER or PEM certificate; one that does not load leaves the last one in place.
    /// </summary>
    internal tResultFlag HSMSetPublicCertificate(byte[] rgubPublicCertificate)
    {
        try
        {
            X509Certificate2 pCertificate = X509CertificateLoader.LoadCertificate(rgubPublicCertificate);
            lock (csState)
            {
                m_pHSMCertificate = pCertificate;
            }
            return tResultFlag.RF_NoError;
        }
        catch (CryptographicException)
        {
            return tResultFlag.RF_ParameterError;
        }
    }

    /// <summary>
    /// Accepts the signature (SHA-256; RSA with PKCS#1 v1.5 or ECDSA) only when it verifies over
    /// the last challenge handed out against the public key of the certificate set.
    /// </summary>
    internal tResultFlag HSMAuthenticate(byte[] rgubSignedChallenge)
    {
        bool bVerified = false;
        lock (csState)
        {
            if (m_pHSMCertificate != null && m_rgubHSMChallenge != null)
            {
                using (RSA pRSA = m_pHSMCertificate.GetRSAPublicKey())
                using (ECDsa pECDsa = m_pHSMCertificate.GetECDsaPublicKey())
                {
                    bVerified = pRSA != null ? pRSA.VerifyData(m_rgubHSMChallenge, rgubSignedChallenge, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                        : pECDsa != null && pECDsa.VerifyData(m_rgubHSMChallenge, rgubSignedChallenge, HashAlgorithmName.SHA256);
                }
            }
        }
        return bVerified ? tResultFlag.RF_NoError : tResultFlag.RF_SignatureVerificationFailed;
    }
}
