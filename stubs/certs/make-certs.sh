#!/usr/bin/env bash
# Stand-in for the ICP-Brasil certificates the project runs on: makes a fresh test PKI with
# openssl and puts it where Mono looks (the user store of $XDG_CONFIG_HOME, or of $HOME).
#  - raiz: the test root CA, trusted (Mono's managed store and its BTLS store).
#  - garnetix: a CA whose name holds GARNETIX RFB, issuing the holders' certificates.
#  - fulano (e-CPF) and empresa (e-CNPJ): in CurrentUser/My with their keys; fulano2 (the same
#    name, another key): in CurrentUser/My, without its key. Their SAN holds the real ICP-Brasil otherNames and, beside them, dNSName
#    entries with the text Windows prints for those otherNames (and for the e-mail), which Mono
#    prints as they are, so the code's Format(true) parsing runs on them.
#  - tsa: the time-stamping authority; pca: the attribute authority (the stand-in server issues
#    the X.509 v2 attribute certificates with its key).
#  - CRLs and an OCSP location on the stand-in server (127.0.0.1).
# Usage: make-certs.sh OUTDIR
set -euo pipefail
out=${1:?usage: make-certs.sh OUTDIR}
url=${STUB_URL:-http://127.0.0.1:18080}
pass=${PKI_PASS:-1234}
mkdir -p "$out"; cd "$out"
rm -f ./*.pem ./*.cer ./*.crl ./*.pfx index.txt* crlnumber*

# Windows' rendering of an otherName: the DER of its OCTET STRING value as hex bytes.
win() { local oid=$1 val=$2; printf '%s=04 %02x' "$oid" "${#val}"; printf '%s' "$val" | od -An -v -tx1 | tr -s ' \n' ' ' | sed 's/ $//'; }

# nascimento, CPF, NIS, RG and its issuer: 51 characters
CPF_F="15031980""12345678909""00000000000""000000001234567""SSPSP0"
RESP="FULANO DE TAL"
CNPJ="11222333000181"
TITULAR="basicConstraints=critical,CA:FALSE
keyUsage=critical,digitalSignature,nonRepudiation,keyEncipherment
extendedKeyUsage=clientAuth,emailProtection
subjectKeyIdentifier=hash
authorityKeyIdentifier=keyid
crlDistributionPoints=URI:$url/crl/garnetix.crl
authorityInfoAccess=OCSP;URI:$url/ocsp"
cat > pki.cnf <<CNF
[req]
distinguished_name=dn
[dn]
[ca]
default_ca=d
[d]
database=index.txt
crlnumber=crlnumber
default_md=sha256
default_crl_days=365
crl_extensions=crlext
[crlext]
authorityKeyIdentifier=keyid:always
[raiz]
basicConstraints=critical,CA:TRUE
keyUsage=critical,keyCertSign,cRLSign
subjectKeyIdentifier=hash
[ac]
basicConstraints=critical,CA:TRUE,pathlen:0
keyUsage=critical,keyCertSign,cRLSign
subjectKeyIdentifier=hash
authorityKeyIdentifier=keyid
crlDistributionPoints=URI:$url/crl/raiz.crl
authorityInfoAccess=OCSP;URI:$url/ocsp
[tsa]
basicConstraints=critical,CA:FALSE
keyUsage=critical,digitalSignature,nonRepudiation
extendedKeyUsage=critical,timeStamping
subjectKeyIdentifier=hash
authorityKeyIdentifier=keyid
crlDistributionPoints=URI:$url/crl/raiz.crl
authorityInfoAccess=OCSP;URI:$url/ocsp
[pca]
basicConstraints=critical,CA:FALSE
keyUsage=critical,digitalSignature,nonRepudiation
subjectKeyIdentifier=hash
authorityKeyIdentifier=keyid
crlDistributionPoints=URI:$url/crl/raiz.crl
[titular_cpf]
$TITULAR
subjectAltName=@cpf
[titular_cnpj]
$TITULAR
subjectAltName=@cnpj
[cpf]
otherName.1=2.16.76.1.3.1;FORMAT:ASCII,OCTETSTRING:$CPF_F
otherName.2=2.16.76.1.3.6;FORMAT:ASCII,OCTETSTRING:000000000000
otherName.3=2.16.76.1.3.5;FORMAT:ASCII,OCTETSTRING:0000000000000000000
email.1=fulano@example.com
DNS.1=$(win 2.16.76.1.3.1 "$CPF_F")
DNS.2=$(win 2.16.76.1.3.6 000000000000)
DNS.3=$(win 2.16.76.1.3.5 0000000000000000000)
DNS.4=Nome RFC822=fulano@example.com
[cnpj]
otherName.1=2.16.76.1.3.4;FORMAT:ASCII,OCTETSTRING:$CPF_F
otherName.2=2.16.76.1.3.2;FORMAT:ASCII,OCTETSTRING:$RESP
otherName.3=2.16.76.1.3.3;FORMAT:ASCII,OCTETSTRING:$CNPJ
otherName.4=2.16.76.1.3.7;FORMAT:ASCII,OCTETSTRING:000000000000
email.1=empresa@example.com
DNS.1=$(win 2.16.76.1.3.4 "$CPF_F")
DNS.2=$(win 2.16.76.1.3.2 "$RESP")
DNS.3=$(win 2.16.76.1.3.3 "$CNPJ")
DNS.4=$(win 2.16.76.1.3.7 000000000000)
DNS.5=Nome RFC822=empresa@example.com
CNF
: > index.txt; echo 01 > crlnumber

# Mono keeps a key in its store with each component padded to its full length, and its BTLS
# backend then refuses the leading zero that gives a shorter one (and so the key): keys are drawn
# until d has 256 bytes and p, q, dp, dq and qinv 128.
key() {
  until openssl genrsa -out "$1.key.pem" 2048 2>/dev/null &&
    openssl rsa -in "$1.key.pem" -traditional -outform der 2>/dev/null | openssl asn1parse -inform der |
      awk -F'l=' '/INTEGER/ { split($3, a, " "); n++; if ((n == 4 && a[1] < 256) || (n > 4 && a[1] < 128)) bad = 1 } END { exit bad }'
  do :; done
}
# emite NAME ISSUER SUBJECT EXTENSIONS: a key and a certificate issued by ISSUER
emite() {
  key "$1"
  openssl req -new -key "$1.key.pem" -subj "$3" -config pki.cnf -out "$1.csr"
  openssl x509 -req -in "$1.csr" -CA "$2.pem" -CAkey "$2.key.pem" -set_serial "0x$(openssl rand -hex 8)" \
    -days 730 -sha256 -extfile pki.cnf -extensions "$4" -out "$1.pem" 2>/dev/null
  rm -f "$1.csr"
}
key raiz
openssl req -x509 -new -key raiz.key.pem -subj "/C=BR/O=ICP-Brasil/OU=Instituto Nacional de Tecnologia da Informacao - ITI/CN=AC Raiz Teste v1" \
  -days 3650 -sha256 -config pki.cnf -extensions raiz -out raiz.pem
emite garnetix raiz "/C=BR/O=ICP-Brasil/OU=Secretaria da Receita Federal do Brasil - RFB/CN=AC GARNETIX RFB Teste" ac
emite tsa raiz "/C=BR/O=ICP-Brasil/OU=Autoridade de Carimbo do Tempo/CN=ACT Teste" tsa
emite pca raiz "/C=BR/O=ICP-Brasil/OU=Autoridade Certificadora de Atributo/CN=AC PCA Teste" pca
CPF_DN="/C=BR/O=ICP-Brasil/OU=Secretaria da Receita Federal do Brasil - RFB/OU=RFB e-CPF A1/CN=FULANO DE TAL:12345678909"
emite fulano garnetix "$CPF_DN" titular_cpf
emite fulano2 garnetix "$CPF_DN" titular_cpf
emite empresa garnetix "/C=BR/ST=SP/O=ICP-Brasil/OU=presencial/OU=Secretaria da Receita Federal do Brasil - RFB/OU=RFB e-CNPJ A1/CN=EMPRESA TESTE LTDA:$CNPJ" titular_cnpj
for n in fulano fulano2 empresa; do
  openssl pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -in $n.pem -inkey $n.key.pem -passout "pass:$pass" -out $n.pfx
done
for c in raiz garnetix; do
  : > index.txt
  openssl ca -gencrl -keyfile $c.key.pem -cert $c.pem -config pki.cnf -out $c.crl.pem 2>/dev/null
  openssl crl -in $c.crl.pem -outform der -out $c.crl; rm $c.crl.pem
done
rm -f index.txt* crlnumber*
for c in raiz garnetix tsa pca fulano fulano2 empresa; do openssl x509 -in $c.pem -outform der -out $c.cer; done

# Mono's stores: the root trusted (managed and BTLS), the CA and the CRLs where the managed chain
# looks for them, the holders' certificates with their keys in My.
cert-sync --quiet --user raiz.pem >/dev/null
certmgr -add -c CA garnetix.cer >/dev/null
certmgr -add -crl Trust raiz.crl >/dev/null
certmgr -add -crl CA garnetix.crl >/dev/null
# BTLS (X509Certificate2.Verify) finds the intermediate only beside the root.
btls=${XDG_CONFIG_HOME:-$HOME/.config}/.mono/new-certs/Trust
cp garnetix.pem "$btls/$(openssl x509 -in garnetix.pem -noout -subject_hash).0"
for n in fulano empresa; do
  certmgr -importKey -c -p "$pass" My $n.pfx >/dev/null
  certmgr -add -c -p "$pass" My $n.pfx >/dev/null
done
# fulano2 (the same subject as fulano) goes in without its key: certmgr would file a key under
# the certificate of the same name already in the store.
certmgr -add -c My fulano2.cer >/dev/null
echo "PKI in $out"
