// Stand-in for the native driver's port object (CPort), continued: the security module (HSM)
// commands, answered by the reader's security module (StandInReader.HSM.cs). Not the real driver.
using System;

public unsafe partial struct CPort
{
    public bool HSMEncrypt(byte ubKeyIndex, tAESMode enAESMode, byte* pubPlaintext, uint udwPlaintextLength, byte* pubIV, byte ubIVLength, byte* pubKeyDiversification, byte ubKeyDiversificationLength)
    {
        return HSMCrypt(true, "HSMEncrypt", ubKeyIndex, enAESMode, pubPlaintext, udwPlaintextLength, pubIV, ubIVLength, pubKeyDiversification, ubKeyDiversificationLength);
    }

    public bool HSMDecrypt(byte ubKeyIndex, tAESMode enAESMode, byte* pubCiphertext, uint udwCiphertextLength, byte* pubIV, byte ubIVLength, byte* pubKeyDiversification, byte ubKeyDiversificationLength)
    {
        return HSMCrypt(false, "HSMDecrypt", ubKeyIndex, enAESMode, pubCiphertext, udwCiphertextLength, pubIV, ubIVLength, pubKeyDiversification, ubKeyDiversificationLength);
    }

    bool HSMCrypt(bool bEncrypt, string sName, byte ubKeyIndex, tAESMode enAESMode, byte* pubInput, uint udwInputLength, byte* pubIV, byte ubIVLength, byte* pubKeyDiversification, byte ubKeyDiversificationLength)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        byte[] rgubOutput;
        tResultFlag enResultFlag = pPort.Reader.HSMCrypt(bEncrypt, ubKeyIndex, enAESMode, new ReadOnlySpan<byte>(pubInput, (int)udwInputLength).ToArray(), new ReadOnlySpan<byte>(pubIV, ubIVLength).ToArray(), new ReadOnlySpan<byte>(pubKeyDiversification, ubKeyDiversificationLength).ToArray(), out rgubOutput);
        AnswerHSMData(pPort, sName, enResultFlag, rgubOutput);
        return false;
    }

    public bool HSMGetRandomData(uint udwRandomDataLength)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerHSMData(pPort, "HSMGetRandomData", tResultFlag.RF_NoError, System.Security.Cryptography.RandomNumberGenerator.GetBytes((int)udwRandomDataLength));
        return false;
    }

    public bool HSMGetChallenge()
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerHSMData(pPort, "HSMGetChallenge", tResultFlag.RF_NoError, pPort.Reader.HSMGetChallenge());
        return false;
    }

    public bool HSMAuthenticate(byte* pubSignedChallenge, uint udwSignedChallengeLength)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerHSMFlag(pPort, "HSMAuthenticate", pPort.Reader.HSMAuthenticate(new ReadOnlySpan<byte>(pubSignedChallenge, (int)udwSignedChallengeLength).ToArray()));
        return false;
    }

    public bool HSM_SetPublicCertificate(byte* pubPublicCertificate, uint udwPublicCertificateLength)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerHSMFlag(pPort, "HSMSetPublicCertificate", pPort.Reader.HSMSetPublicCertificate(new ReadOnlySpan<byte>(pubPublicCertificate, (int)udwPublicCertificateLength).ToArray()));
        return false;
    }

    public bool HSM_SetWrappingKey(byte* pubWrappingKey, uint udwWrappingKeyLength, byte* pubIV, byte ubIVLength, tHSMWrappingAlgorithm enHSMWrappingAlgorithm)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerHSMFlag(pPort, "HSMSetWrappingKey", pPort.Reader.HSMSetWrappingKey(new ReadOnlySpan<byte>(pubWrappingKey, (int)udwWrappingKeyLength).ToArray(), enHSMWrappingAlgorithm));
        return false;
    }

    public bool HSM_SetAESKey(byte ubKeyIndex, byte* pubAESKey, uint udwAESKeyLength, byte* pubIV, byte ubIVLength, tHSMWrappingAlgorithm enHSMWrappingAlgorithm)
    {
        StandInPort pPort = Port;
        if (!pPort.Answers)
        {
            return true;
        }
        AnswerHSMFlag(pPort, "HSMSetAESKey", pPort.Reader.HSMSetAESKey(ubKeyIndex, new ReadOnlySpan<byte>(pubAESKey, (int)udwAESKeyLength).ToArray(), enHSMWrappingAlgorithm));
        return false;
    }

    /// <summary>
    /// Answers a handler that takes a result flag and data (pointer and length); no data gives a
    /// null pointer and length 0.
    /// </summary>
    static void AnswerHSMData(StandInPort pPort, string sName, tResultFlag enResultFlag, byte[] rgubData)
    {
        fixed (byte* pubData = rgubData)
        {
            ((delegate* unmanaged[Cdecl]<tResultFlag, byte*, uint, CPort*, void*, void>)pPort.Handler(sName))(enResultFlag, pubData, rgubData != null ? (uint)rgubData.Length : 0, pPort.pSelf, null);
        }
    }

    static void AnswerHSMFlag(StandInPort pPort, string sName, tResultFlag enResultFlag)
    {
        ((delegate* unmanaged[Cdecl]<tResultFlag, CPort*, void*, void>)pPort.Handler(sName))(enResultFlag, pPort.pSelf, null);
    }
}
