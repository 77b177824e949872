/* Stand-in for HuiyiCashierPos.dll, the bank card terminal library (HYBankCashier, see
 * src/frmMobilePay_Return.cs SetUnitPay): the terminal declines. Whatever the request, the answer is the
 * flat JSON object the callers parse, with a resp_cd other than "00" and the reason in resp_msg (UTF-8). */
#include <string.h>

int HYBankCashier(char *request, unsigned char *response)
{
    const char *answer = "{\"resp_cd\":\"05\",\"resp_msg\":\"银行卡终端拒绝交易\"}";
    strcpy((char *)response, answer);
    return 0;
}
