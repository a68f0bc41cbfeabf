/*
 * Stand-in for the maker's native PKCS11SW.dll, which is not to be had: ImportarCertificado,
 * as MonitorLIB.eTokenSW declares it, imports a DER certificate file into the token of a slot
 * through the same PKCS#11 library eTokenSW uses ("etpkcs11.dll"). Build:
 *   gcc -shared -fPIC -I/usr/include/softhsm -o PKCS11SW.dll pkcs11sw.c -ldl
 */
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <pkcs11.h>

/* Length of the DER element at p (tag, length, content); *inicio is set to its content. */
static size_t elemento(const unsigned char *p, const unsigned char **inicio)
{
    size_t n = p[1], i = 2;
    if (n & 0x80) {
        int bytes = n & 0x7f;
        n = 0;
        while (bytes--)
            n = (n << 8) | p[i++];
    }
    *inicio = p + i;
    return i + n;
}

/* The DER subject of a certificate: Certificate > TBSCertificate > [version] serial sigAlg issuer validity subject. */
static const unsigned char *sujeito(const unsigned char *der, size_t *tamanho)
{
    const unsigned char *tbs, *p;
    elemento(der, &tbs);
    elemento(tbs, &p);
    if (*p == 0xa0)
        p += elemento(p, &der);
    for (int i = 0; i < 4; i++)
        p += elemento(p, &der);
    *tamanho = elemento(p, &der);
    return p;
}

void ImportarCertificado(int slot, const char *pin, const char *arquivo, const char *label, unsigned char *ckaID)
{
    FILE *f = fopen(arquivo, "rb");
    if (!f) {
        fprintf(stderr, "PKCS11SW: %s não foi aberto\n", arquivo);
        return;
    }
    unsigned char *der = malloc(65536);
    size_t tamanho = fread(der, 1, 65536, f);
    fclose(f);

    void *biblioteca = dlopen("etpkcs11.dll", RTLD_NOW);
    CK_C_GetFunctionList obter = biblioteca ? (CK_C_GetFunctionList)dlsym(biblioteca, "C_GetFunctionList") : NULL;
    CK_FUNCTION_LIST_PTR p11;
    if (!obter || obter(&p11) != CKR_OK) {
        fprintf(stderr, "PKCS11SW: etpkcs11.dll não foi carregada\n");
        free(der);
        return;
    }

    CK_SESSION_HANDLE sessao;
    CK_OBJECT_CLASS classe = CKO_CERTIFICATE;
    CK_CERTIFICATE_TYPE tipo = CKC_X_509;
    CK_BBOOL verdadeiro = CK_TRUE;
    size_t tamanhoSujeito;
    const unsigned char *dn = sujeito(der, &tamanhoSujeito);
    CK_ATTRIBUTE modelo[] = {
        { CKA_CLASS, &classe, sizeof classe },
        { CKA_CERTIFICATE_TYPE, &tipo, sizeof tipo },
        { CKA_TOKEN, &verdadeiro, sizeof verdadeiro },
        { CKA_LABEL, (void *)label, strlen(label) },
        { CKA_ID, ckaID, 8 },
        { CKA_SUBJECT, (void *)dn, tamanhoSujeito },
        { CKA_VALUE, der, tamanho },
    };
    CK_OBJECT_HANDLE objeto;
    CK_RV inicio = p11->C_Initialize(NULL), rv = inicio;
    if (rv == CKR_OK || rv == CKR_CRYPTOKI_ALREADY_INITIALIZED) {
        /* The slot id comes narrowed to int: its 32 bits are taken back as they were. */
        rv = p11->C_OpenSession((CK_SLOT_ID)(unsigned int)slot, CKF_SERIAL_SESSION | CKF_RW_SESSION, NULL, NULL, &sessao);
        if (rv == CKR_OK) {
            rv = p11->C_Login(sessao, CKU_USER, (unsigned char *)pin, strlen(pin));
            if (rv == CKR_OK) {
                rv = p11->C_CreateObject(sessao, modelo, sizeof modelo / sizeof modelo[0], &objeto);
                p11->C_Logout(sessao);
            }
            p11->C_CloseSession(sessao);
        }
        /* Finalized only when initialized here, so a caller's own session is left alone. */
        if (inicio == CKR_OK)
            p11->C_Finalize(NULL);
    }
    if (rv != CKR_OK)
        fprintf(stderr, "PKCS11SW: importação falhou (CKR 0x%lx)\n", (unsigned long)rv);
    free(der);
}
